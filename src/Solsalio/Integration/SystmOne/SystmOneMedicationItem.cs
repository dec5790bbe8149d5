namespace Solsalio.Integration.SystmOne
{
    using Solsalio.Common;
    using Solsalio.Integration;
    using Tortara.Framework.ExceptionManagement;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// Represents a Systm One Medication Item
    /// </summary>
    public class SystmOneMedicationItem
    {
        private const string CLASS_NAME = "SystmOneMedicationItem";

        /// <summary>
        /// The medication type
        /// </summary>
        public string MedicationType { get; set; }

        /// <summary>
        /// The drug scheme
        /// </summary>
        public string DrugScheme { get; set; }

        /// <summary>
        /// The drug name
        /// </summary>
        public string DrugName { get; set; }

        /// <summary>
        /// the dose amt
        /// </summary>
        public string DoseAmt { get; set; }

        /// <summary>
        /// The quantity
        /// </summary>
        public string Quantity { get; set; }

        /// <summary>
        /// The start date
        /// </summary>
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// The end date
        /// </summary>
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// The product identifier
        /// </summary>
        public string ProductID { get; set; }

        /// <summary>
        /// The event identifier
        /// </summary>
        public string EventID{ get; set; }

        /// <summary>
        /// The done by
        /// </summary>
        public string DoneBy { get; set; }
        
        /// <summary>
        /// The dose units
        /// </summary>
        public string DoseUnits { get; set; }

        /// <summary>
        /// The done by userid
        /// </summary>
        public string DoneByUserID { get; set; }

        /// <summary>
        /// The done by solsalio identifier
        /// </summary>
        public int DoneBySolsalioID { get; set; }

        /// <summary>
        /// Gets the rx identifier.
        /// </summary>
        /// <value>
        /// The rx identifier.
        /// </value>
        public string RXIdentifier
        {
            get
            {
                // Both EventID and ProductID must be non-null. They are lowercased so the
                // identifier compares the same regardless of source casing.
                return this.EventID.ToLower() + "-" + this.ProductID.ToLower();
            }
        }

        /// <summary>
        /// Gets the display description.
        /// </summary>
        /// <value>
        /// The display description.
        /// </value>
        public string DisplayDescription
        {
            get
            {
                return "Product ID: " + this.ProductID + "  Drug Name: " + this.DrugName + " Amount: " + this.DoseAmt;
            }
        }

        /// <summary>
        /// Gets or sets the administration information.
        /// </summary>
        /// <value>
        /// The administration information.
        /// </value>
        public AdministrationInformation AdministrationInformation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is ended.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is ended; otherwise, <c>false</c>.
        /// </value>
        public bool IsEnded { get; set; }

        /// <summary>
        /// Gets or sets the prescription drug type identifier.
        /// </summary>
        /// <value>
        /// The prescription drug type identifier.
        /// </value>
        public int PrescriptionDrugTypeId { get; set; }

        /// <summary>
        /// Gets or sets the prescription dose type identifier.
        /// </summary>
        /// <value>
        /// The prescription dose type identifier.
        /// </value>
        public int PrescriptionDoseTypeId { get; set; }
        public bool AcceptRxType{get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SystmOneMedicationItem"/> class.
        /// </summary>
        public SystmOneMedicationItem()
        {
        }

        /// <summary>
        /// Convert XML to a SystmOne Medication Item
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <param name="doneBy">The done by.</param>
        /// <param name="doneByUserID">The done by user identifier.</param>
        /// <param name="doneBySolsalioID">The done by solsalio identifier.</param>
        /// <returns></returns>
        public static SystmOneMedicationItem FromXML(XElement xml, string doneBy, string doneByUserID, int doneBySolsalioID, string eventID)
        {
            string methodName = "FromXML";

            try
            {
                // SingleOrDefault throws if an element name occurs more than once anywhere below
                // the entry. Descendants searches every level; for StartDate and EndDate, elements
                // nested inside AdministrationInformation are skipped.
                var type = xml.Descendants().Where(e => e.Name == "MedicationType").SingleOrDefault();
                var drug = xml.Descendants().Where(e => e.Name == "Drug").SingleOrDefault();
                var dose = xml.Descendants().Where(e => e.Name == "Dose").SingleOrDefault();
                var quantity = xml.Descendants().Where(e => e.Name == "Quantity").SingleOrDefault();
                var startDate = xml.Descendants().Where(e => e.Name == "StartDate" && !e.Ancestors().TakeWhile(a => a != xml).Any(a => a.Name == "AdministrationInformation")).SingleOrDefault();
                var endDate = xml.Descendants().Where(e => e.Name == "EndDate" && !e.Ancestors().TakeWhile(a => a != xml).Any(a => a.Name == "AdministrationInformation")).SingleOrDefault();
                var doseUnits = xml.Descendants().Where(e => e.Name == "DoseUnits").SingleOrDefault();
                var adminInfo = xml.Descendants().Where(e => e.Name == "AdministrationInformation").SingleOrDefault();
                var ended = xml.Descendants().Where(e => e.Name == "IsEnded").SingleOrDefault();
                var indivAdmins = xml.Descendants().Where(e => e.Name == "IndividualAdministration");

                var scheme = drug.Attributes().Where(a => a.Name == "Scheme").SingleOrDefault();
                var name = drug.Attributes().Where(a => a.Name == "Name").SingleOrDefault();
                var productId = drug.Attributes().Where(a => a.Name == "ProductID").SingleOrDefault();                

                // Only the date part is kept, so a start of 14:30 on a given day becomes midnight
                // of that day.
                var start = startDate != null ? Convert.ToDateTime(startDate.Value).Date : (DateTime?)null;
                // The end date depends on the medication type. For "Once only" with a start date
                // it equals the start date. An end date whose short date equals DateTime.MaxValue
                // becomes today. For "Regular" the given date is kept. Any other type ends one day
                // earlier, e.g. 2024-03-10 becomes 2024-03-09.
                var end = endDate == null ? (DateTime?)null : (type.Value == "Once only" && startDate != null ? start : Convert.ToDateTime(endDate.Value).ToShortDateString() == DateTime.MaxValue.ToShortDateString() ? DateTime.Today.Date : type.Value == "Regular" ? Convert.ToDateTime(endDate.Value).Date : Convert.ToDateTime(endDate.Value).AddDays(-1).Date);

                SystmOneMedicationItem item = new SystmOneMedicationItem()
                {
                    MedicationType = type != null ? type.Value : "",
                    DrugName = name != null ? name.Value : "",
                    DrugScheme = scheme != null ? scheme.Value : "",
                    Quantity = quantity != null ? quantity.Value : "",
                    StartDate = start,
                    EndDate = end,
                    ProductID = productId != null ? productId.Value : "",
                    DoneBy = doneBy,
                    DoneByUserID = doneByUserID,
                    DoneBySolsalioID = doneBySolsalioID,
                    EventID = eventID,
                    AdministrationInformation = adminInfo != null ? GetAdminInfoFromElement(adminInfo, start.Value) : null,
                    IsEnded = ended != null ? Convert.ToBoolean(ended.Value) : false
                };

                // The matching is case-insensitive and substring-based, so any type containing
                // "regular" or "once only" takes this branch.
                if ((item.MedicationType.ToLower().Contains("Regular".ToLower()) || item.MedicationType.ToLower().Contains("Once only".ToLower())))
                {
                    if (dose.Value != null)
                    {
                        if (dose.Value.Contains("-"))
                        {
                            // The expected shape is a range followed by a unit. For example, "1-2
                            // tablet" gives the unit "tablet" and the amount "1", the lower bound.
                            item.DoseUnits = dose.Value.Split(' ')[1];

                            string number = dose.Value.Substring(0, dose.Value.IndexOf(' '));

                            item.DoseAmt = number.Split('-')[0];
                        }
                        else
                        {
                            // The whole text, unit included, is stored as DoseAmt, so "5 ml" gives
                            // DoseAmt "5 ml" and DoseUnits "ml". A dose with no space leaves the
                            // unit empty.
                            item.DoseAmt = dose != null ? dose.Value : "";
                            item.DoseUnits = item.DoseAmt.Contains(" ") ? item.DoseAmt.Split(' ')[1] : "";
                        }
                    }
                }
                else if (item.MedicationType.ToLower().Contains("Variable dose".ToLower()))
                {
                    item.DoseAmt = "";
                    item.DoseUnits = doseUnits.Value;
                }
                else
                {
                    //intermittent, prn etc

                    if (dose.Value != null)
                    {
                        if (dose.Value.Contains("-"))
                        {
                            item.DoseUnits = dose.Value.Split(' ')[1];

                            string number = dose.Value.Substring(0, dose.Value.IndexOf(' '));

                            item.DoseAmt = number.Split('-')[0];
                        }
                        else
                        {
                            item.DoseAmt = dose != null ? dose.Value : "";
                            // As in the regular branch, this branch tolerates a dose with no
                            // space and leaves the unit empty.
                            if (item.DoseAmt.Length > 0 && item.DoseAmt.Contains(" "))
                            {
                                item.DoseUnits = item.DoseAmt.Split(' ')[1];
                            }
                            else
                            {
                                item.DoseUnits = "";
                            }
                        }
                    }
                }

                return item;
            }
            catch (TortaraException x)
            {
                // Exceptions that are already wrapped get this frame added to their call stack.
                // Any other exception is wrapped once, so callers only ever see
                // TortaraException.
                x.CallStack.Push(CLASS_NAME, methodName);
                throw x;
            }
            catch (Microsoft.Data.SqlClient.SqlException x)
            {
                throw new TortaraException("", CLASS_NAME, methodName, x);
            }
            catch (Exception x)
            {
                throw new TortaraException("", CLASS_NAME, methodName, x);
            }
        }

        /// <summary>
        /// Gets the admin information.
        /// </summary>
        /// <param name="adminInfoElement">The admin information element.</param>
        /// <returns></returns>
        private static AdministrationInformation GetAdminInfoFromElement(XElement adminInfoElement, DateTime masterStartDate)
        {
            string methodName = "GetAdminInfoFromElement";

            try
            {
                var regularAdmin = adminInfoElement.Descendants().Where(e => e.Name == "RegularAdministration").SingleOrDefault();
                var startDate = adminInfoElement.Descendants().Where(e => e.Name == "StartDate").SingleOrDefault();
                var endDate = adminInfoElement.Descendants().Where(e => e.Name == "EndDate").SingleOrDefault();

                // RegularAdministration takes priority. When it is present, the block's own
                // StartDate and EndDate are required. Otherwise the entry is read as a list of
                // individual administrations.
                return (regularAdmin != null) ? 
                    new AdministrationInformation()
                    {
                        RegularAdministration = regularAdmin.Value.ToString(),
                        StartDate = Convert.ToDateTime(startDate.Value),
                        EndDate = Convert.ToDateTime(endDate.Value)
                    } : 
                    new AdministrationInformation()
                    {
                        IndividualAdministrations = GetIndividualAdminList(adminInfoElement.Descendants().Where(e => e.Name == "IndividualAdministration"), masterStartDate)
                    };
            }
            catch (TortaraException x)
            {
                x.CallStack.Push(CLASS_NAME, methodName);
                throw x;
            }
            catch (Microsoft.Data.SqlClient.SqlException x)
            {
                throw new TortaraException("", CLASS_NAME, methodName, x);
            }
            catch (Exception x)
            {
                throw new TortaraException("", CLASS_NAME, methodName, x);
            }
        }

        /// <summary>
        /// Gets the individual admin list.
        /// </summary>
        /// <param name="indivAdmins">The indiv admins.</param>
        /// <returns></returns>
        private static List<IndividualAdministration> GetIndividualAdminList(IEnumerable<XElement> indivAdmins, DateTime startDate)
        {
            string methodName = "GetIndividualAdminList";

            try
            {
                List<IndividualAdministration> adminTimes = new List<IndividualAdministration>();
                foreach (XElement ia in indivAdmins)
                {
                    // Every IndividualAdministration needs both Day and Time attributes. A missing
                    // one makes .Value throw.
                    var dayAttribute = ia.Attributes().Where(a => a.Name == "Day").SingleOrDefault();
                    var timeAttribute = ia.Attributes().Where(a => a.Name == "Time").SingleOrDefault();

                    adminTimes.Add
                        (new IndividualAdministration()
                        {
                            Amount = ia.Value,
                            Day = Convert.ToInt32(dayAttribute.Value),
                            Time = timeAttribute.Value,
                            CalculatedDate = startDate.AddDays(Convert.ToInt32(dayAttribute.Value) - 1)
                        }
                    );
                }
                return adminTimes;
            }
            catch (TortaraException x)
            {
                x.CallStack.Push(CLASS_NAME, methodName);
                throw x;
            }
            catch (Microsoft.Data.SqlClient.SqlException x)
            {
                throw new TortaraException("", CLASS_NAME, methodName, x);
            }
            catch (Exception x)
            {
                throw new TortaraException("", CLASS_NAME, methodName, x);
            }
        }
    }
}
