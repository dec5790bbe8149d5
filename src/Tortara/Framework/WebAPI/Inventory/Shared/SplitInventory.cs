using System;

namespace Tortara.Framework.WebAPI.Inventory.Shared
{
    /// <summary>An object representing a SplitInventory value from the BFS.dbo.Intervention table.</summary>
    [Serializable()]
    public class SplitInventory : ICloneable
    {
        private int siteID;
        /// <summary>The id of the BFS site that the inventory is located on.</summary>
        public int SiteID
        {
            get
            {
                // Any site id below 1, including 0 from an object that was never set, is reported
                // as site 1, so the bottle keys always carry a site of at least 1.
                if (siteID >= 1)
                    return siteID;
                else
                    return 1;
            }
            set { siteID = value; }
        }

        /// <summary>The unit type of the inventory.</summary>
        public int UnitTypeId { get; set; }

        /// <summary>The drug type of the inventory.</summary>
        public int DrugTypeId { get; set; }

        /// <summary>The total amount of the split inventory.</summary>
        public double TotalDoseAmount { get; set; }

        /// <summary>The ID of the Primary dose type.</summary>
        public int PrimaryDoseTypeId { get; set; }

        /// <summary>The dose type abbreviation of the primary dose type.</summary>
        public string PrimaryDoseTypeAbbrev { get; set; }

        /// <summary>The dose type description of the primary dose type.</summary>
        public string PrimaryDoseTypeDesc { get; set; }

        /// <summary>The total amount of the primary dose associated with the split inventory.</summary>
        public double PrimaryAmount { get; set; }

        /// <summary>The ID of the bottle that the dose amount for this object was taken out of.</summary>
        public long PrimarySourceBulkBottleId { get; set; }

        /// <summary>The lot number of the bottle that the primary dosage was taken out of.  If multiples are used, the lot
        /// numbers will be comma delimited.</summary>
        public string PrimarySourceLotNumber { get; set; }

        /// <summary>The bottle number of the bottle that the primary dosage was taken out of.  If multiples are used, the
        /// bottle numbers will be comma delimited.</summary>
        public string PrimarySourceBottleNumber { get; set; }

        /// <summary>The ID of the secondary dose type.</summary>
        public int SecondaryDoseTypeId { get; set; }

        /// <summary>The dose type abbreviation of the secondary dose type.</summary>
        public string SecondaryDoseTypeAbbrev { get; set; }

        /// <summary>The dose type description of the secondary dose type.</summary>
        public string SecondaryDoseTypeDesc { get; set; }

        /// <summary>The total amount of the secondary dose associated with the split inventory.</summary>
        public double SecondaryAmount { get; set; }

        /// <summary>The ID of the bottle that the dose amount for this object was taken out of.</summary>
        public long SecondarySourceBulkBottleId { get; set; }

        /// <summary>The lot number of the bottle that the secondary dosage was taken out of.  If multiples are used, the lot
        /// numbers will be comma delimited.</summary>
        public string SecondarySourceLotNumber { get; set; }

        /// <summary>The bottle number of the bottle that the secondary dosage was taken out of.  If multiples are used, the
        /// bottle numbers will be comma delimited.</summary>
        public string SecondarySourceBottleNumber { get; set; }

        /// <summary>The ID of the third dose type.</summary>
        public int ThirdDoseTypeId { get; set; }

        /// <summary>The dose type abbreviation of the third dose type.</summary>
        public string ThirdDoseTypeAbbrev { get; set; }

        /// <summary>The dose type description of the third dose type.</summary>
        public string ThirdDoseTypeDesc { get; set; }

        /// <summary>The total amount of the third dose associated with the split inventory.</summary>
        public double ThirdAmount { get; set; }

        /// <summary>The ID of the bottle that the dose amount for this object was taken out of.</summary>
        public long ThirdSourceBulkBottleId { get; set; }

        /// <summary>The lot number of the bottle that the third dosage was taken out of.  If multiples are used, the lot
        /// numbers will be comma delimited.</summary>
        public string ThirdSourceLotNumber { get; set; }

        /// <summary>The bottle number of the bottle that the third dosage was taken out of.  If multiples are used, the
        /// bottle numbers will be comma delimited.</summary>
        public string ThirdSourceBottleNumber { get; set; }

        /// <summary>Returns the primary key of the bottle, which is built using the UnitType, DrugType, DoseType, and SiteID
        /// values.</summary>
        public string PrimaryBulkBottleKey
        {
            // Key order is Unit-Drug-Dose-Site, for example unit 1, drug 3, dose 7, site 2 gives
            // "1-3-7-2"; a dose type of 0 still yields a key.
            get { return UnitTypeId.ToString() + "-" + DrugTypeId.ToString() + "-" + PrimaryDoseTypeId.ToString() + "-" + this.SiteID.ToString(); }
        }

        /// <summary>Returns the secondary key of the bottle, which is built using the UnitType, DrugType, DoseType, and SiteID
        /// values.</summary>
        public string SecondaryBulkBottleKey
        {
            get { return UnitTypeId.ToString() + "-" + DrugTypeId.ToString() + "-" + SecondaryDoseTypeId.ToString() + "-" + this.SiteID.ToString(); }
        }

        /// <summary>Returns the third key of the bottle, which is built using the UnitType, DrugType, DoseType, and SiteID
        /// values.</summary>
        public string ThirdBulkBottleKey
        {
            get { return UnitTypeId.ToString() + "-" + DrugTypeId.ToString() + "-" + ThirdDoseTypeId.ToString() + "-" + this.SiteID.ToString(); }
        }

        /// <summary>Returns whether or not the split inventory contains valid data.</summary>
        public bool isValid
        {
            get
            {
                double primary = 0, secondary = 0, third = 0;

                double pValue = this.PrimaryAmount;
                primary = this.PrimaryAmount;

                double sValue = this.SecondaryAmount;
                secondary = this.SecondaryAmount;

                double tValue = this.ThirdAmount;
                third = this.ThirdAmount;
                //NUMERIC(9,2) NOT NULL
                if (TotalDoseAmount == (Math.Round((primary + secondary + third), 2)))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>Returns a description of the Split Inventory used in displays.</summary>
        public string SplitInvDescription()
        {
            string strDescription = "";

            // Unit type 1 is treated as pills; any other unit type returns "N/A".
            if (this.UnitTypeId == 1) //Pills
            {
                // When the primary abbreviation is null, the description starts empty, but any
                // secondary or third part is still appended after " / ".
                if (this.PrimaryDoseTypeAbbrev != null)
                    strDescription = this.PrimaryAmount.ToString() + "-" + this.PrimaryDoseTypeAbbrev.ToString();
                else
                    strDescription = "";

                // A positive secondary amount with a null SecondaryDoseTypeAbbrev throws
                // NullReferenceException; the third part below has the same risk.
                if (this.SecondaryAmount > 0)
                    strDescription = strDescription + " / " + this.SecondaryAmount.ToString() + "-" + this.SecondaryDoseTypeAbbrev.ToString();

                if (this.ThirdAmount > 0)
                    strDescription = strDescription + " / " + this.ThirdAmount.ToString() + "-" + this.ThirdDoseTypeAbbrev.ToString();



            }
            else
                //We currently don't allow split disepens for items other than pills.
                strDescription = "N/A";
            return strDescription;
        }

        /// <summary>Create a new SplitInventory object.  Pass in the SiteID of the current site this object will be created at.</summary>
        public SplitInventory(int currentSiteID)
        {
            this.SiteID = currentSiteID;
        }

        /// <summary>Implements the ICloneable interface.</summary>
        public object Clone()
        {
            // This passes the raw field, not the clamped SiteID, but the constructor assigns it
            // through the setter, so the stored value is copied as it is. A raw 0 stays 0, and
            // both objects still report site 1.
            return new SplitInventory(this.siteID)
            {
                PrimaryAmount = this.PrimaryAmount,
                SecondaryAmount = this.SecondaryAmount,
                ThirdAmount = this.ThirdAmount,
                TotalDoseAmount = this.TotalDoseAmount,
                DrugTypeId = this.DrugTypeId,
                PrimaryDoseTypeId = this.PrimaryDoseTypeId,
                SecondaryDoseTypeId = this.SecondaryDoseTypeId,
                ThirdDoseTypeId = this.ThirdDoseTypeId,
                UnitTypeId = this.UnitTypeId,
                PrimarySourceBulkBottleId = this.PrimarySourceBulkBottleId,
                SecondarySourceBulkBottleId = this.SecondarySourceBulkBottleId,
                ThirdSourceBulkBottleId = this.ThirdSourceBulkBottleId,
                PrimaryDoseTypeAbbrev = this.PrimaryDoseTypeAbbrev,
                PrimaryDoseTypeDesc = this.PrimaryDoseTypeDesc,
                PrimarySourceBottleNumber = this.PrimarySourceBottleNumber,
                PrimarySourceLotNumber = this.PrimarySourceLotNumber,
                SecondaryDoseTypeAbbrev = this.SecondaryDoseTypeAbbrev,
                SecondaryDoseTypeDesc = this.SecondaryDoseTypeDesc,
                SecondarySourceBottleNumber = this.SecondarySourceBottleNumber,
                SecondarySourceLotNumber = this.SecondarySourceLotNumber,
                ThirdDoseTypeAbbrev = this.ThirdDoseTypeAbbrev,
                ThirdDoseTypeDesc = this.ThirdDoseTypeDesc,
                ThirdSourceBottleNumber = this.ThirdSourceBottleNumber,
                ThirdSourceLotNumber = this.ThirdSourceLotNumber
            };
        }

        /// <summary>Returns a copy of the SplitInventory object that was passed in as a parameter.</summary>
        /// <param name="poSplitInventoryObject">The SplitInventory object that should be copied into a new object.</param>
        public SplitInventory CopySplitInventoryObject(SplitInventory poSplitInventoryObject)
        {
            // This is a shallow copy of the argument, not of this instance; strings are immutable,
            // so sharing them between the copies is harmless.
            return (SplitInventory)poSplitInventoryObject.MemberwiseClone();
        }
    }
}
