/*
 * Carries one mapping between a dispensing rule and a third-party drug code, with its price,
 * quantity, qualifier and status fields, as plain auto-properties with no logic.
 */
using System;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.ThirdPartyDrugMapping
{
    public class ThirdPartyDrugMapping
    {
        #region Properties
        public Int32 ID { get; set; }
        public Int32 InventoryDispensingRuleID { get; set; }
        public String DrugCodeTypeDesc { get; set; }
        /// <summary>
        /// This is the only field ThirdPartyDrugMappingsComparer uses for equality and hashing, so
        /// two mappings with the same code but different prices count as the same there.
        /// </summary>
        public String ThirdPartyDrugCode { get; set; }
        public String ThirdPartyDrugDesc { get; set; }        
        public Int32 ThirdPartyDrugCodeMappingTypeID { get; set; }
        public String DispensingRuleDisplayDesc { get; set; }
        public Int32 DrugCodeQualifierTypeNaturalID { get; set; }
        public String DrugCodeQualifierTypeDesc { get; set; }
        public Decimal DrugCodeUnitPrice { get; set; }
        public Int32 DrugCodeMeasureQualifierTypeNaturalID { get; set; }
        public String DrugCodeMeasureQualifierTypeDesc { get; set; }
        public Decimal DrugCodeQuantity { get; set; }
        public Boolean DrugCodeIsDefault { get; set; }
        public Boolean DrugCodeIsDeleted { get; set; }
        public Boolean DrugCodeIsInUse { get; set; }
        public Int32 UserId { get; set; }
        public Boolean DrugUnitQuantityIsFixedValue { get; set; }
        #endregion
    }
}
