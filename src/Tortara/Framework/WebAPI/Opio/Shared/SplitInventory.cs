/*
 * Describes a dose split into up to three parts, each with an amount, a dose type and source
 * bottle details, plus the total the parts should add to. The computed members read the stored
 * fields each time they are called and store nothing. SiteID is stored raw but reported as at
 * least 1, and the bottle keys depend on it. The two copy methods differ in what they copy and in
 * which object they copy from.
 */
using System;

namespace Tortara.Framework.WebAPI.Opio.Shared
{
    public class SplitInventory
    {
        /// <summary>
        /// Raw value as given. It can hold 0 or a negative number, but the SiteID getter never
        /// returns one.
        /// </summary>
        private int siteID;
        /// <summary>
        /// Any value below 1 reads back as 1. For example, after SiteID = 0 the getter returns 1,
        /// while the field still holds 0.
        /// </summary>
        public int SiteID
        {
            get
            {
                if (siteID < 1)
                {
                    return 1;
                }
                else
                {
                    return siteID;
                }
            }
            set
            {
                siteID = value;
            }
        }
        public int UnitTypeId { get; set; }
        public int DrugTypeId { get; set; }
        public double TotalDoseAmount { get; set; }
        public int PrimaryDoseTypeId { get; set; }
        public string PrimaryDoseTypeAbbrev { get; set; }
        public string PrimaryDoseTypeDesc { get; set; }
        public double PrimaryAmount { get; set; }
        public long PrimarySourceBulkBottleId { get; set; }
        public string PrimarySourceLotNumber { get; set; }
        public string PrimarySourceBottleNumber { get; set; }
        public int SecondaryDoseTypeId { get; set; }
        public string SecondaryDoseTypeAbbrev { get; set; }
        public string SecondaryDoseTypeDesc { get; set; }
        public double SecondaryAmount { get; set; }
        public long SecondarySourceBulkBottleId { get; set; }
        public string SecondarySourceLotNumber { get; set; }
        public string SecondarySourceBottleNumber { get; set; }
        public int ThirdDoseTypeId { get; set; }
        public string ThirdDoseTypeAbbrev { get; set; }
        public string ThirdDoseTypeDesc { get; set; }
        public double ThirdAmount { get; set; }
        public long ThirdSourceBulkBottleId { get; set; }
        public string ThirdSourceLotNumber { get; set; }
        public string ThirdSourceBottleNumber { get; set; }

        /// <summary>
        /// Joins unit type, drug type, dose type and site with hyphens. For example, unit 1, drug
        /// 2, primary dose type 3 and siteID 0 give "1-2-3-1". The three keys differ only in which
        /// dose type ID they use.
        /// </summary>
        public string PrimaryBulkBottleKey
        {
            get
            {
                return UnitTypeId.ToString() + "-" + this.DrugTypeId.ToString() + "-" + this.PrimaryDoseTypeId.ToString() + "-" + SiteID.ToString();
            }
        }
        public string SecondaryBulkBottleKey
        {
            get
            {
                return UnitTypeId.ToString() + "-" + this.DrugTypeId.ToString() + "-" + this.SecondaryDoseTypeId.ToString() + "-" + SiteID.ToString();
            }
        }
        public string ThirdBulkBottleKey
        {
            get
            {
                return UnitTypeId.ToString() + "-" + this.DrugTypeId.ToString() + "-" + this.ThirdDoseTypeId.ToString() + "-" + SiteID.ToString();
            }
        }

        /// <summary>
        /// Adds the three part amounts, rounds the sum to two decimals and compares it with
        /// TotalDoseAmount using exact equality. For example, a sum of 15.299999999999999 rounds to
        /// 15.3 and matches a total of 15.3. TotalDoseAmount itself is not rounded, so it must
        /// already equal the rounded sum.
        /// </summary>
        public bool isValid
        {
            get
            {
                double checkSum = 0;
                double dblPrimaryTotal = 0;
                double dblSecondaryTotal = 0;
                double dblThirdTotal = 0;

                dblPrimaryTotal = PrimaryAmount;
                dblSecondaryTotal = SecondaryAmount;
                dblThirdTotal = ThirdAmount;

                checkSum = dblPrimaryTotal + dblSecondaryTotal + dblThirdTotal;

                if (TotalDoseAmount == Math.Round(checkSum, 2))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Builds text only when UnitTypeId is 1, and returns "N/A" for any other unit type. For
        /// example, amounts 30 and 10 with abbreviations "A" and "B" give "30-A / 10-B". Numbers
        /// are formatted with the current culture.
        /// </summary>
        public string SplitInvDescription()
        {
            string retVal = "";

            if (UnitTypeId == 1)
            {
                // If the primary abbreviation is null, the primary part is left empty, so the
                // result can begin with " / ".
                if (PrimaryDoseTypeAbbrev != null)
                {
                    retVal = PrimaryAmount.ToString() + "-" + PrimaryDoseTypeAbbrev.ToString();
                }
                else
                {
                    retVal = "";
                }                
                // A second or third part is added only when its amount is above zero. Its
                // abbreviation must then be non-null, otherwise calling ToString on it throws.
                if (SecondaryAmount > 0)
                {
                    retVal += " / " + SecondaryAmount.ToString() + "-" + SecondaryDoseTypeAbbrev.ToString();
                }
                if (ThirdAmount > 0)
                {
                    retVal += " / " + ThirdAmount.ToString() + "-" + ThirdDoseTypeAbbrev.ToString();
                }
            }
            else
            {
                retVal = "N/A";
            }

            return retVal;
        }

        /// <summary>
        /// Goes through the SiteID setter, so the raw value is kept and clamping happens only on
        /// read.
        /// </summary>
        public SplitInventory(int currentSiteID)
        {
            SiteID = currentSiteID;
        }

        /// <summary>
        /// Passes the raw siteID field, not the SiteID property, so a stored 0 stays 0 in the copy.
        /// Every other field is copied by the initializer list, and the result is returned as
        /// object.
        /// </summary>
        public object Clone()
        {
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

        /// <summary>
        /// Ignores this instance and copies the argument instead. MemberwiseClone copies every
        /// field, siteID included, without running the constructor. A null argument throws
        /// NullReferenceException.
        /// </summary>
        public SplitInventory CopySplitInventoryObject(SplitInventory poSplitInventoryObject)
        {
            return (SplitInventory)poSplitInventoryObject.MemberwiseClone();
        }
    }
}
