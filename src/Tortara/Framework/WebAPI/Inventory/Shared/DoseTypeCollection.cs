/*
 * Turns a requested dose into amounts taken from up to three dose forms, where each form only
 * comes in whole multiples of its own smallest amount. CalculateMaxPartialDose does the rounding
 * down for one form, and ValidateAmount and both CalculateSplitInventory overloads build on it. A
 * split follows each form's SecondaryDoseType id to reach the next form and tries up to three
 * passes until the parts cover the total. The richer overload then asks the open-bottle collection
 * for a matching bottle for each part. Each lookup by id uses Single, so the list must already
 * hold exactly one entry for every id the calls reach.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortara.Framework.WebAPI.Inventory.Shared
{
    /// <summary>
    /// Because this is a List&lt;DoseType&gt;, callers fill it with Add, and every lookup here is a
    /// linear Where scan; list order never changes a result because each lookup needs exactly one
    /// match.
    /// </summary>
    public class DoseTypeCollection : List<DoseType>
    {

        #region PRIVATE INSTANCE MEMBER FIELDS
        protected System.Collections.Hashtable hash;
        private string CLASS_NAME = "DoseTypeCollection";
        #endregion

        #region CONSTRUCTOR
        public DoseTypeCollection()
        {
            this.hash = new System.Collections.Hashtable();
        }
        #endregion

        #region METHODS

        /// <summary>
        /// When no dose type has the id, SingleOrDefault returns null and reading Description
        /// throws NullReferenceException. Duplicate ids throw InvalidOperationException.
        /// </summary>
        public string GetDescriptionByID(int doseTypeID)
        {
            string desc;
            // SingleOrDefault keeps scanning after the first match to prove there is no second
            // one, so each call walks at least up to a second match or the end of the list.
            desc = this.Where(r => r.Id == doseTypeID).SingleOrDefault().Description;
            return desc;
        }

        /// <summary>
        /// Uses SingleOrDefault, so a duplicate id throws InvalidOperationException instead of
        /// returning true.
        /// </summary>
        public bool Contains(int doseTypeID)
        {
            try
            {
                // This takes an int, so it sits beside List<DoseType>.Contains(DoseType) as an
                // overload; a call that passes a DoseType still uses the list's own equality
                // check.
                if (this.Where(r => r.Id == doseTypeID).SingleOrDefault() != null)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                // The bare throw keeps the original stack trace, so this try/catch passes every
                // exception to the caller unchanged, as the same pattern does in the other methods
                // here.
                throw;
            }
        }

        private DoseType CreateDoseType(Int32 Id, String Desc, String Abbr, Double Amount, Int32 SecondaryId)
        {
            try
            {
                // The five arguments go to the DoseType constructor in the same order, and
                // anything it throws reaches the caller.
                return new DoseType(Id, Desc, Abbr, Amount, SecondaryId);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the largest whole multiple of the form's SmallestAmount that does not exceed
        /// DoseAmount, rounded to 2 places. For example, dose 7.3 with step 2.5 gives 7.3 / 2.5 =
        /// 2.92, which floors to 2, so the result is 5.00. A SmallestAmount of 0 or less returns 0.
        /// Single throws if the id is absent or duplicated.
        /// </summary>
        public Double CalculateMaxPartialDose(int DoseTypeId, Double DoseAmount)
        {
            try
            {
                DoseType oItem;
                Double result = 0;

                oItem = this.Where(d => d.Id == DoseTypeId).Single();
                // The step count divides by the step rounded to 2 places but multiplies by the
                // unrounded step, so a step of 0.333 with dose 1.0 gives 1.0 / 0.33 = 3.03, which
                // floors to 3, and 3 × 0.333 = 0.999, which rounds to 1.00.
                if (oItem != null && oItem.SmallestAmount > 0)
                {
                    // The quotient is rounded to 2 places before Floor so that a division landing
                    // just under a whole number counts as that whole number. For example, 7.5 /
                    // 2.5 gives 3 steps and not 2.
                    result = System.Math.Round(System.Math.Floor(System.Math.Round(System.Math.Round(DoseAmount, 2) / System.Math.Round(oItem.SmallestAmount, 2), 2)) * oItem.SmallestAmount, 2);
                }
                // A negative dose gives a negative multiple, because Floor moves away from zero:
                // -1 with step 2.5 gives -0.4, which floors to -1, so the result is -2.50; the
                // split methods only pass totals of 0 or more and remainders that cannot go below
                // 0.
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region CalculateSplitInventory
        /// <summary>
        /// Splits a dose across the primary form and up to two further forms taken from the
        /// SecondaryDoseType chain. It then links each part to an open bottle from poOpenBottles
        /// for lot tracking. Example with steps of 5, 1 and 0.25 and a total of 7.3: the greedy
        /// pass gives 5 + 2 + 0.25 = 7.25. The second pass gives 5 + 0 + 2.25, which is still 7.25.
        /// The last pass gives 0 + 7 + 0.25.
        /// </summary>
        public SplitInventory CalculateSplitInventory(Double pdTotalDoseAmount, Int32 piPrimaryDoseTypeId, Int32 piInvUnitTypeId, Int32 piDrugTypeId, BulkBottleInfoCollection poOpenBottles, int siteID)
        {
            try
            {
                // Record fields that are not assigned below, such as the text of a form that is
                // never reached, keep whatever this constructor sets.
                SplitInventory oSplitRecord = new SplitInventory(siteID);
                Double dblRemAmt = 0.0;
                Double dblPrimAmt = 0.0;
                Double dblSecAmt = 0.0;
                Double dblThirdAmt = 0.0;
                // Both ids stay 0 when the chain stops early and are written to the record as they
                // are. The bottle lookups below then search with id 0.
                Int32 iSecondDoseTypeId = 0;
                Int32 iThirdDoseTypeId = 0;
                BulkBottleInfo oBbi;

                // A negative total skips all splitting. Every amount then stays 0 and both extra
                // dose type ids stay 0.
                if (pdTotalDoseAmount >= 0)
                {
                    dblPrimAmt = pdTotalDoseAmount;
                    // The primary form takes the largest multiple of its step that fits the total,
                    // for example 5 out of 7.3 with a step of 5; when that covers the total
                    // exactly, no other form is touched.
                    dblPrimAmt = this.CalculateMaxPartialDose(piPrimaryDoseTypeId, pdTotalDoseAmount);
                    // The primary form is fetched again for its display text and for its
                    // SecondaryDoseType, which starts the chain to the next form.
                    DoseType oDoseType = this.Where(d => d.Id == piPrimaryDoseTypeId).Single();
                    oSplitRecord.PrimaryDoseTypeAbbrev = oDoseType.Abbreviation;
                    oSplitRecord.PrimaryDoseTypeDesc = oDoseType.DoseDescription;

                    //******************** CALCULATE VALUES FOR SECONDARY DOSE TYPE *******************
                    if (dblPrimAmt < pdTotalDoseAmount)
                    {
                        // A SecondaryDoseType of 0 or less ends the chain, and the secondary text
                        // becomes "-".
                        if (oDoseType.SecondaryDoseType > 0)
                        {
                            iSecondDoseTypeId = oDoseType.SecondaryDoseType;
                            // The remainder is rounded to two places, like every amount here, so
                            // the check that sec is less than the remainder compares values at the
                            // same precision.
                            dblRemAmt = Math.Round((pdTotalDoseAmount - dblPrimAmt), 2);
                            // With a secondary step of 1, the remainder 2.3 gives 2.
                            dblSecAmt = CalculateMaxPartialDose(iSecondDoseTypeId, dblRemAmt);
                            oDoseType = this.Where(d => d.Id == iSecondDoseTypeId).Single();
                            oSplitRecord.SecondaryDoseTypeAbbrev = oDoseType.Abbreviation;
                            oSplitRecord.SecondaryDoseTypeDesc = oDoseType.DoseDescription;

                            //******************** CALCULATE VALUES FOR THIRD DOSE TYPE *******************
                            if (dblSecAmt < dblRemAmt)
                            {
                                // The third form is the secondary form's own SecondaryDoseType, so
                                // the chain never reaches more than three forms.
                                if (oDoseType.SecondaryDoseType > 0)
                                {
                                    iThirdDoseTypeId = oDoseType.SecondaryDoseType;
                                    // In the running example, 2.3 - 2 leaves 0.3, and a third step
                                    // of 0.25 takes 0.25 of it.
                                    dblRemAmt = Math.Round((dblRemAmt - dblSecAmt), 2);
                                    dblThirdAmt = CalculateMaxPartialDose(iThirdDoseTypeId, dblRemAmt);
                                    oDoseType = this.Where(d => d.Id == iThirdDoseTypeId).Single();
                                    oSplitRecord.ThirdDoseTypeAbbrev = oDoseType.Abbreviation;
                                    oSplitRecord.ThirdDoseTypeDesc = oDoseType.DoseDescription;
                                }
                            }
                            else
                            {
                                // The secondary part covered the remainder exactly, so no third
                                // form is used and "-" marks its text.
                                oSplitRecord.ThirdDoseTypeAbbrev = "-";
                                oSplitRecord.ThirdDoseTypeDesc = "-";
                            }
                        }
                        else
                        {
                            oSplitRecord.SecondaryDoseTypeAbbrev = "-";
                            oSplitRecord.SecondaryDoseTypeDesc = "-";
                        }

                        //******************** ASSIGN AM0UNT IN DOSE TYPE ASSOCIATED TO UNIT ********************
                        if (((dblPrimAmt + dblSecAmt + dblThirdAmt) < pdTotalDoseAmount))
                        {
                            // Second pass: the primary is kept, the secondary is cleared, and the
                            // whole post-primary remainder goes to the third form; with steps 5, 1
                            // and 0.25 and a total of 7.3, the remainder 2.3 gives a third part of
                            // 2.25.
                            dblRemAmt = Math.Round((pdTotalDoseAmount - dblPrimAmt), 2);
                            
                            oDoseType = this.Where(d => d.Id == piPrimaryDoseTypeId).Single();
                            if (oDoseType.SecondaryDoseType > 0)
                            {
                                iSecondDoseTypeId = oDoseType.SecondaryDoseType;
                                oDoseType = this.Where(d => d.Id == iSecondDoseTypeId).Single();
                                // Clearing sec means that when the secondary form has no further
                                // form, the sum drops to the primary alone, which is below the
                                // total here, so the third pass always runs.
                                dblSecAmt = 0.0;

                                if (oDoseType.SecondaryDoseType > 0)
                                {
                                    iThirdDoseTypeId = oDoseType.SecondaryDoseType;
                                    dblRemAmt = Math.Round((dblRemAmt - dblSecAmt), 2);
                                    dblThirdAmt = CalculateMaxPartialDose(iThirdDoseTypeId, dblRemAmt);
                                    oDoseType = this.Where(d => d.Id == iThirdDoseTypeId).Single();
                                    oSplitRecord.ThirdDoseTypeAbbrev = oDoseType.Abbreviation;
                                    oSplitRecord.ThirdDoseTypeDesc = oDoseType.DoseDescription;
                                }
                                else
                                {
                                    oSplitRecord.ThirdDoseTypeAbbrev = "-";
                                    oSplitRecord.ThirdDoseTypeDesc = "-";
                                }
                            }
                            else
                            {
                                oSplitRecord.SecondaryDoseTypeAbbrev = "-";
                                oSplitRecord.SecondaryDoseTypeDesc = "-";
                            }

                            // If the total amount is still higher, put the remaining amount in the primary...
                            if ((dblPrimAmt + dblSecAmt + dblThirdAmt) < pdTotalDoseAmount)
                            {
                                // Third pass: the primary is dropped and the secondary form starts
                                // over on the full total.
                                dblPrimAmt = 0;
                                oDoseType = this.Where(d => d.Id == piPrimaryDoseTypeId).Single();
                                if (oDoseType.SecondaryDoseType > 0)
                                {
                                    iSecondDoseTypeId = oDoseType.SecondaryDoseType;
                                    oDoseType = this.Where(d => d.Id == iSecondDoseTypeId).Single();
                                    // For a total of 7.3 with a secondary step of 1, this gives 7,
                                    // leaving 0.3 for the third form.
                                    dblSecAmt = CalculateMaxPartialDose(iSecondDoseTypeId, pdTotalDoseAmount);
                                    dblRemAmt = Math.Round((pdTotalDoseAmount - dblSecAmt), 2);

                                    if (oDoseType.SecondaryDoseType > 0)
                                    {

                                        iThirdDoseTypeId = oDoseType.SecondaryDoseType;
                                        // This branch keeps the third-pass result without
                                        // comparing it to the earlier passes; in the running
                                        // example it gives 0 + 7 + 0.25.
                                        dblThirdAmt = CalculateMaxPartialDose(iThirdDoseTypeId, dblRemAmt);
                                        oDoseType = this.Where(d => d.Id == iThirdDoseTypeId).Single();
                                        oSplitRecord.ThirdDoseTypeAbbrev = oDoseType.Abbreviation;
                                        oSplitRecord.ThirdDoseTypeDesc = oDoseType.DoseDescription;
                                    }
                                    else
                                    {

                                        oSplitRecord.ThirdDoseTypeAbbrev = "-";
                                        oSplitRecord.ThirdDoseTypeDesc = "-";
                                        // With only two forms, the greedy primary-then-secondary
                                        // split is recomputed. With steps 5 and 2 and a total of
                                        // 7.3, secondary alone gives 6, while greedy gives 5 + 2.
                                        Double dblGreedyPrim = CalculateMaxPartialDose(piPrimaryDoseTypeId, pdTotalDoseAmount);
                                        Double dblGreedySec = CalculateMaxPartialDose(iSecondDoseTypeId, Math.Round((pdTotalDoseAmount - dblGreedyPrim), 2));
                                        // The comparison is strict, so when both splits cover the
                                        // same amount, the secondary-only split stays.
                                        if (dblSecAmt < dblGreedyPrim + dblGreedySec)
                                        {
                                            dblPrimAmt = dblGreedyPrim;
                                            dblSecAmt = dblGreedySec;
                                        }
                                    }
                                }
                                else
                                {

                                    // With no secondary form, the primary stays at the 0 set
                                    // above. For example, a lone step-5 form and a total of 7.3
                                    // end with every amount at 0.
                                    oSplitRecord.SecondaryDoseTypeAbbrev = "-";
                                    oSplitRecord.SecondaryDoseTypeDesc = "-";
                                }
                            }
                        }
                    }
                }

                // These fields are set on every path, including a negative total, so the record
                // always carries the request that produced it.
                oSplitRecord.DrugTypeId = piDrugTypeId;
                oSplitRecord.TotalDoseAmount = pdTotalDoseAmount;
                oSplitRecord.UnitTypeId = piInvUnitTypeId;
                oSplitRecord.PrimaryAmount = dblPrimAmt;
                oSplitRecord.PrimaryDoseTypeId = piPrimaryDoseTypeId;
                // The amounts are never negative, so every bottle lookup runs even for a zero
                // part. A part whose dose type id is 0 links only to a bottle whose dose type is
                // also 0.
                if (oSplitRecord.PrimaryAmount >= 0)
                {

                    // Bottles are matched by unit type, drug type, dose type id and site. A match
                    // supplies the bottle id, lot and bottle number, and no match leaves those
                    // fields as constructed.
                    oBbi = poOpenBottles.GetBulkBottleInfo(oSplitRecord.UnitTypeId, oSplitRecord.DrugTypeId, oSplitRecord.PrimaryDoseTypeId, siteID);
                    if (oBbi != null)
                    {
                        oSplitRecord.PrimarySourceBulkBottleId = oBbi.Id;
                        oSplitRecord.PrimarySourceLotNumber = oBbi.LotNumber;
                        oSplitRecord.PrimarySourceBottleNumber = oBbi.BottleNumber;
                    }
                }
                // The secondary amount can be 0 while its id is set, for example after the second
                // pass. The lookup still runs with that id.
                oSplitRecord.SecondaryAmount = dblSecAmt;
                oSplitRecord.SecondaryDoseTypeId = iSecondDoseTypeId;
                if (oSplitRecord.SecondaryAmount >= 0)
                {
                    oBbi = poOpenBottles.GetBulkBottleInfo(oSplitRecord.UnitTypeId, oSplitRecord.DrugTypeId, oSplitRecord.SecondaryDoseTypeId, siteID);
                    if (oBbi != null)
                    {
                        oSplitRecord.SecondarySourceBulkBottleId = oBbi.Id;
                        oSplitRecord.SecondarySourceLotNumber = oBbi.LotNumber;
                        oSplitRecord.SecondarySourceBottleNumber = oBbi.BottleNumber;
                    }
                }
                oSplitRecord.ThirdAmount = dblThirdAmt;
                oSplitRecord.ThirdDoseTypeId = iThirdDoseTypeId;
                if (oSplitRecord.ThirdAmount >= 0)
                {
                    // The third lookup follows the same rules and runs with id 0 when the chain
                    // never reached a third form.
                    oBbi = poOpenBottles.GetBulkBottleInfo(oSplitRecord.UnitTypeId, oSplitRecord.DrugTypeId, oSplitRecord.ThirdDoseTypeId, siteID);
                    if (oBbi != null)
                    {
                        oSplitRecord.ThirdSourceBulkBottleId = oBbi.Id;
                        oSplitRecord.ThirdSourceLotNumber = oBbi.LotNumber;
                        oSplitRecord.ThirdSourceBottleNumber = oBbi.BottleNumber;
                    }
                }

                return oSplitRecord;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region ValidateAmount
        /// <summary>
        /// True only when the dose is an exact multiple of the form's step after rounding. For
        /// example, 7.5 with step 2.5 is true and 7.3 is false. The comparison is exact double
        /// equality.
        /// </summary>
        public bool ValidateAmount(Double pdblDoseAmount, Int32 piDoseTypeId)
        {
            try
            {
                // The dose is rounded down to whole steps of the form, and the check then asks
                // whether anything was lost. An id that is absent or duplicated throws from the
                // Single inside that call.
                Double pdblAmount = CalculateMaxPartialDose(piDoseTypeId, pdblDoseAmount);
                // The rounded-down amount has two decimals but the dose is used unrounded. So
                // 7.501 with step 2.5 gives 7.5 and a difference of 0.001, which is false. A step
                // of 0 or less gives 0, so only a dose of exactly 0 passes.
                if ((pdblDoseAmount - pdblAmount) == 0.0)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region CalculateSplitInventory
        /// <summary>
        /// Gives the same split as the overload above, but sets no unit type and links no source
        /// bottles.
        /// </summary>
        public SplitInventory CalculateSplitInventory(Double pdTotalDoseAmount, Int32 piPrimaryDoseTypeId, Int32 piDrugTypeId, int siteID)
        {
            try
            {
                // The logic below matches the other overload step for step. The record it returns
                // keeps its constructed values for unit type and every source bottle field.
                SplitInventory oSplitRecord = new SplitInventory(siteID);
                Double dblRemAmt = 0.0;
                Double dblPrimAmt = 0.0;
                Double dblSecAmt = 0.0;
                Double dblThirdAmt = 0.0;
                Int32 iSecondDoseTypeId = 0;
                Int32 iThirdDoseTypeId = 0;

                // As in the other overload, a negative total leaves every amount and both extra
                // ids at 0.
                if (pdTotalDoseAmount >= 0)
                {
                    dblPrimAmt = pdTotalDoseAmount;
                    // The primary is the largest multiple of its step that fits the total. An id
                    // that is absent or duplicated throws here before any record text is set.
                    dblPrimAmt = this.CalculateMaxPartialDose(piPrimaryDoseTypeId, pdTotalDoseAmount);
                    DoseType oDoseType = this.Where(d => d.Id == piPrimaryDoseTypeId).Single();
                    oSplitRecord.PrimaryDoseTypeAbbrev = oDoseType.Abbreviation;
                    oSplitRecord.PrimaryDoseTypeDesc = oDoseType.DoseDescription;

                    //******************** CALCULATE VALUES FOR SECONDARY DOSE TYPE *******************
                    if (dblPrimAmt < pdTotalDoseAmount)
                    {
                        // The chain from primary to secondary to third follows SecondaryDoseType
                        // ids, and a value of 0 or less ends it with "-" text.
                        if (oDoseType.SecondaryDoseType > 0)
                        {
                            iSecondDoseTypeId = oDoseType.SecondaryDoseType;
                            dblRemAmt = Math.Round((pdTotalDoseAmount - dblPrimAmt), 2);
                            dblSecAmt = CalculateMaxPartialDose(iSecondDoseTypeId, dblRemAmt);
                            oDoseType = this.Where(d => d.Id == iSecondDoseTypeId).Single();
                            oSplitRecord.SecondaryDoseTypeAbbrev = oDoseType.Abbreviation;
                            oSplitRecord.SecondaryDoseTypeDesc = oDoseType.DoseDescription;

                            //******************** CALCULATE VALUES FOR THIRD DOSE TYPE *******************
                            if (dblSecAmt < dblRemAmt)
                            {
                                if (oDoseType.SecondaryDoseType > 0)
                                {
                                    iThirdDoseTypeId = oDoseType.SecondaryDoseType;
                                    dblRemAmt = Math.Round((dblRemAmt - dblSecAmt), 2);
                                    dblThirdAmt = CalculateMaxPartialDose(iThirdDoseTypeId, dblRemAmt);
                                    oDoseType = this.Where(d => d.Id == iThirdDoseTypeId).Single();
                                    oSplitRecord.ThirdDoseTypeAbbrev = oDoseType.Abbreviation;
                                    oSplitRecord.ThirdDoseTypeDesc = oDoseType.DoseDescription;
                                }
                            }
                            else
                            {
                                oSplitRecord.ThirdDoseTypeAbbrev = "-";
                                oSplitRecord.ThirdDoseTypeDesc = "-";
                            }
                        }
                        else
                        {
                            oSplitRecord.SecondaryDoseTypeAbbrev = "-";
                            oSplitRecord.SecondaryDoseTypeDesc = "-";
                        }

                        //******************** ASSIGN AM0UNT IN DOSE TYPE ASSOCIATED TO UNIT ********************
                        if (((dblPrimAmt + dblSecAmt + dblThirdAmt) < pdTotalDoseAmount))
                        {
                            // In the second pass the primary stays, the secondary becomes 0 and
                            // the third form takes the whole remainder after the primary.
                            dblRemAmt = Math.Round((pdTotalDoseAmount - dblPrimAmt), 2);

                            oDoseType = this.Where(d => d.Id == piPrimaryDoseTypeId).Single();
                            if (oDoseType.SecondaryDoseType > 0)
                            {
                                iSecondDoseTypeId = oDoseType.SecondaryDoseType;
                                oDoseType = this.Where(d => d.Id == iSecondDoseTypeId).Single();
                                // Once the secondary is cleared, a secondary form with no third
                                // form leaves only the primary in the sum, so the third pass below
                                // follows.
                                dblSecAmt = 0.0;

                                if (oDoseType.SecondaryDoseType > 0)
                                {
                                    iThirdDoseTypeId = oDoseType.SecondaryDoseType;
                                    dblRemAmt = Math.Round((dblRemAmt - dblSecAmt), 2);
                                    dblThirdAmt = CalculateMaxPartialDose(iThirdDoseTypeId, dblRemAmt);
                                    oDoseType = this.Where(d => d.Id == iThirdDoseTypeId).Single();
                                    oSplitRecord.ThirdDoseTypeAbbrev = oDoseType.Abbreviation;
                                    oSplitRecord.ThirdDoseTypeDesc = oDoseType.DoseDescription;
                                }
                                else
                                {
                                    oSplitRecord.ThirdDoseTypeAbbrev = "-";
                                    oSplitRecord.ThirdDoseTypeDesc = "-";
                                }
                            }
                            else
                            {
                                oSplitRecord.SecondaryDoseTypeAbbrev = "-";
                                oSplitRecord.SecondaryDoseTypeDesc = "-";
                            }

                            // If the total amount is still higher, put the remaining amount in the primary...
                            if ((dblPrimAmt + dblSecAmt + dblThirdAmt) < pdTotalDoseAmount)
                            {
                                // In the third pass the primary starts at 0. It comes back only
                                // through the greedy comparison when the chain has exactly two
                                // forms.
                                dblPrimAmt = 0;
                                oDoseType = this.Where(d => d.Id == piPrimaryDoseTypeId).Single();
                                if (oDoseType.SecondaryDoseType > 0)
                                {
                                    iSecondDoseTypeId = oDoseType.SecondaryDoseType;
                                    oDoseType = this.Where(d => d.Id == iSecondDoseTypeId).Single();
                                    dblSecAmt = CalculateMaxPartialDose(iSecondDoseTypeId, pdTotalDoseAmount);
                                    dblRemAmt = Math.Round((pdTotalDoseAmount - dblSecAmt), 2);

                                    if (oDoseType.SecondaryDoseType > 0)
                                    {

                                        iThirdDoseTypeId = oDoseType.SecondaryDoseType;
                                        dblThirdAmt = CalculateMaxPartialDose(iThirdDoseTypeId, dblRemAmt);
                                        oDoseType = this.Where(d => d.Id == iThirdDoseTypeId).Single();
                                        oSplitRecord.ThirdDoseTypeAbbrev = oDoseType.Abbreviation;
                                        oSplitRecord.ThirdDoseTypeDesc = oDoseType.DoseDescription;
                                    }
                                    else
                                    {
                                        oSplitRecord.ThirdDoseTypeAbbrev = "-";
                                        oSplitRecord.ThirdDoseTypeDesc = "-";
                                        // Steps 5 and 2 with a total of 7.3 give 6 from the
                                        // secondary alone against 5 + 2 from the greedy split, so
                                        // the greedy split is used.
                                        Double dblGreedyPrim = CalculateMaxPartialDose(piPrimaryDoseTypeId, pdTotalDoseAmount);
                                        Double dblGreedySec = CalculateMaxPartialDose(iSecondDoseTypeId, Math.Round((pdTotalDoseAmount - dblGreedyPrim), 2));
                                        if (dblSecAmt < dblGreedyPrim + dblGreedySec)
                                        {
                                            dblPrimAmt = dblGreedyPrim;
                                            dblSecAmt = dblGreedySec;
                                        }
                                    }
                                }
                                else
                                {
                                    oSplitRecord.SecondaryDoseTypeAbbrev = "-";
                                    oSplitRecord.SecondaryDoseTypeDesc = "-";
                                }
                            }
                        }
                    }
                }

                // The unit type is not set on this path, and no bottle is searched.
                oSplitRecord.DrugTypeId = piDrugTypeId;
                oSplitRecord.TotalDoseAmount = pdTotalDoseAmount;
                oSplitRecord.PrimaryAmount = dblPrimAmt;
                oSplitRecord.PrimaryDoseTypeId = piPrimaryDoseTypeId;
                oSplitRecord.SecondaryAmount = dblSecAmt;
                oSplitRecord.SecondaryDoseTypeId = iSecondDoseTypeId;
                oSplitRecord.ThirdAmount = dblThirdAmt;
                oSplitRecord.ThirdDoseTypeId = iThirdDoseTypeId;

                // The amounts are returned as the passes left them, so their sum can still be
                // below the total. For example, 7.3 with steps 5, 1 and 0.25 ends at 7.25.
                return oSplitRecord;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #endregion

    }
}
