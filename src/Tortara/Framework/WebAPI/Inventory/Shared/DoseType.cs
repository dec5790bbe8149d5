/*
 * Describes one dose type as a selectable item: its id, description, abbreviation, smallest
 * amount, secondary dose type, optional other code and guid, and site, sequence, active and
 * modifier fields. The full constructor also fills the inherited Key and DisplayId from the id;
 * the parameterless one leaves them alone.
 */
using Tortara.Framework.WebAPI.Core.Shared;
using System;

namespace Tortara.Framework.WebAPI.Inventory.Shared
{
    public class DoseType : SelectionFormItem
    {
        #region PRIVATE INSTANCE MEMBER FIELDS
        private Int32 _id;
        private String _description;
        private String _abbreviation;
        private Double _smallestdose;
        private Int32 _secondarydosetype;
        #endregion

        #region ******************** PROPERTIES ********************

        public Int32 Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public String DoseDescription
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        public String Abbreviation
        {
            get
            {
                return _abbreviation;
            }
            set
            {
                _abbreviation = value;
            }
        }

        public Double SmallestAmount
        {
            get
            {
                return _smallestdose;
            }
            set
            {
                _smallestdose = value;
            }
        }

        public Int32 SecondaryDoseType
        {
            get
            {
                return _secondarydosetype;
            }
            set
            {
                _secondarydosetype = value;
            }
        }

        public string OtherCode { get; set; }
        /// <summary>
        /// Neither constructor sets Active, SiteId, SequenceId or ModifiedBy, so they read false,
        /// 0, null and 0 until assigned.
        /// </summary>
        public Boolean Active { get; set; }
        public Guid? SaasGuid { get; set; }
        public Int32 SiteId { get; set; }
        public int? SequenceId { get; set; }
        public Int32 ModifiedBy { get; set; }

        #endregion

        #region CONSTRUCTORS
        public DoseType()
        {
        }

        public DoseType(Int32 DoseTypeId, String DoseTypeDescription, String DoseTypeAbbr, Double SmallestDoseAmount, Int32 SecondaryDoseTypeId, Guid? saasGuid = null, string otherCode = null)
        {
            // Key and DisplayId both take the id as text, so DoseTypeId 7 gives Key "7" and
            // DisplayId "7". They are set once here and do not follow later changes to Id.
            this.Key = Convert.ToString(DoseTypeId);
            this.DisplayId = Convert.ToString(DoseTypeId);
            Id = DoseTypeId;
            DoseDescription = DoseTypeDescription;
            Abbreviation = DoseTypeAbbr;
            SmallestAmount = SmallestDoseAmount;
            SecondaryDoseType = SecondaryDoseTypeId;
            // saasGuid and otherCode are optional and default to null when omitted.
            SaasGuid = saasGuid;
            OtherCode = otherCode;
        }
        #endregion
    }
}
