
/*
 * Carries a preparation collection together with the user, workstation, patient, site, dates and
 * dose settings that travel with it, as one settable object. Dates are strings and nothing is
 * validated, and an unset collection or single-dose collection stays null.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation
{
    public class PrepCollectionDTO
    {
        public PreparationCollection poPreparationCollection { get; set; }
        public int piUserId { get; set; }
        public string psWorkstationID { get; set; }
        public string psProgramArea { get; set; }
        public int piPatientId { get; set; }
        public int piSiteId { get; set; }
        public string dteDispenseDate { get; set; }
        public string dteTakeOnDate { get; set; }
        /// <summary>
        /// The numeric dose fields default to 0, and the flags below default to false, when a
        /// caller leaves them unset.
        /// </summary>
        public double pdblDoseAmount { get; set; }
        public int piDoseNumber { get; set; }
        public bool pbGuestDosing { get; set; }
        public bool pbDetoxCurrent { get; set; }
        public bool pbDetoxBlind { get; set; }
        public int piDrugTypeId { get; set; }
        public int piDoseTypeId { get; set; }
        public bool pbMultiDoseBottle { get; set; }
        public string psLabelInstructions { get; set; }
        public string psMultiDoseInstructions { get; set; }
        public int piQuantity { get; set; }
        public bool pbDeleteAllRecords { get; set; }
        public SingleDoseCollection poSingleDoseCollection { get; set; }
        public string warningMsg { get; set; }
        public int plID { get; set; }

    }
}
