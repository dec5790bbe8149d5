/*
 * Stores kiosk identification rules and answers which validation type applies to a given
 * identification method. Each rule pairs an identification type ID with a validation type ID and
 * an active flag. The collection's GetValidationType maps the requested enum value to a numeric
 * type ID, scans the list in order and returns the validation type of the first active rule with
 * that ID, or enuNone.
 */
using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared.Kiosk
{
    #region KioskIdentificationRule

    /// <summary>
    /// A plain rule record; the four-argument constructor fills the backing fields directly, and
    /// the parameterless one leaves every value at 0 or false.
    /// </summary>
    public class KioskIdentificationRule
    {
        #region KioskIdentificationRule
        //=========================================Variables==============================================
        private Int32 rule_id;
        private Int32 identification_type_id;
        private Int32 validation_type_id;
        private Boolean is_active;

        //====================================Properties==================================================
        public Int32 RuleID
        {
            get { return rule_id; }
            set { rule_id = value; }
        }
        public Int32 IdentificationTypeId
        {
            get { return identification_type_id; }
            set { identification_type_id = value; }
        }
        public Int32 ValidationTypeId
        {
            get { return validation_type_id; }
            set { validation_type_id = value; }
        }
        public Boolean IsActive
        {
            get { return is_active; }
            set { is_active = value; }
        }

        //===============================================Methods==================================================
        public KioskIdentificationRule()
        {

        }

        public KioskIdentificationRule(Int32 id, Int32 idTypeID, Int32 valTypeID, Boolean active)
        {
            this.rule_id = id;
            this.identification_type_id = idTypeID;
            this.validation_type_id = valTypeID;
            this.is_active = active;
        }
        #endregion

    }
    #endregion


    #region KioskIdentificationRuleCollection

    /// <summary>
    /// A list of rules with one lookup; it keeps no index, so each lookup scans the list from the
    /// start until it finds a match.
    /// </summary>
    public class KioskIdentificationRuleCollection : List<KioskIdentificationRule>
    {
        private const string CLASS_NAME = "KioskIdentificationRuleCollection";

        #region KioskIdentificationRuleCollection
        //================================Default Constructor=================================================
        /// <summary>
        /// Constructor
        /// </summary>
        public KioskIdentificationRuleCollection()
        {
        }

        //==============================================Methods====================================================

        /// <summary>
        /// This checks to see if an idType value represent an active rule. If so, it returns the associated
        /// Validation Type.
        /// </summary>
        /// <param name="idType"></param>
        /// <returns></returns>
        public CommonEnumerators.KioskValidationTypes GetValidationType(CommonEnumerators.KioskIdentificationTypes idType)
        {
            try
            {
                // The enum cases map to fixed type IDs, with client ID as 1, ID barcode as 2 and
                // fingerprint as 3, so the stored IdentificationTypeId values must use the same
                // numbers.
                switch (idType)
                {
                    case CommonEnumerators.KioskIdentificationTypes.enuClientID:
                        foreach (KioskIdentificationRule rule in this)
                        {
                            // Inactive rules are skipped, and when several active rules share an
                            // ID, the earliest in the list wins.
                            if (rule.IsActive == true && rule.IdentificationTypeId == 1)
                            {
                                // The int is cast straight to the enum, so a stored validation ID
                                // with no matching member comes back as that raw number rather
                                // than failing.
                                return (CommonEnumerators.KioskValidationTypes)rule.ValidationTypeId;
                            }
                        }
                        // With no active match, break leads to the final return of enuNone.
                        break;
                    case CommonEnumerators.KioskIdentificationTypes.enuIDBarcode:
                        foreach (KioskIdentificationRule rule in this)
                        {
                            if (rule.IsActive == true && rule.IdentificationTypeId == 2)
                            {
                                return (CommonEnumerators.KioskValidationTypes)rule.ValidationTypeId;
                            }
                        }
                        break;
                    case CommonEnumerators.KioskIdentificationTypes.enuFingerprint:
                        foreach (KioskIdentificationRule rule in this)
                        {
                            if (rule.IsActive == true && rule.IdentificationTypeId == 3)
                            {
                                return (CommonEnumerators.KioskValidationTypes)rule.ValidationTypeId;
                            }
                        }
                        break;
                    default:
                        // Identification types other than the three handled return enuNone without
                        // scanning the list.
                        return CommonEnumerators.KioskValidationTypes.enuNone;
                }

                // If we get this far, there is no rule for this ID Type... return 'none'
                return CommonEnumerators.KioskValidationTypes.enuNone;
            }
            catch (Exception)
            {

                // Rethrows the original exception unchanged; the try block adds no handling of its
                // own.
                throw;
            }
        }
        #endregion
    }
    #endregion
}
