/*
 * Holds the label text tied to a dispensing rule and builds it from a data row with the columns
 * id, warning_msg, special_dosing_instructions, multi_dose_instructions and
 * inventory_dispensing_rule_id.
 */
using System;

namespace Tortara.Framework.WebAPI.Shared.Inventory.Dispensing_Rules
{

    #region InventoryDispenseLabelMessages

    public class InventoryDispenseLabelMessages
    {
        #region InventoryDispenseLabelMessages
        //================================================Properties========================================



        public int ID
        {
            get; set;

        }

        public string WarningMessage
        {
            get; set;

        }

        public string SpecialDosingInstructions
        {
            get; set;

        }

        public string MultiDoseInstructions
        {
            get; set;

        }

        public int InventoryDispensingRuleID
        {
            get; set;

        }

        //================================================Methods===========================================

        public static InventoryDispenseLabelMessages FromDataRow(System.Data.DataRow row)
        {
            try
            {
                // A missing column throws from the row indexer; DBNull in either ID column makes
                // Convert.ToInt32 throw, while DBNull text columns become empty strings through
                // ToString.
                InventoryDispenseLabelMessages idm = new InventoryDispenseLabelMessages
                {
                    ID = Convert.ToInt32(row["id"]),
                    WarningMessage = row["warning_msg"].ToString(),
                    SpecialDosingInstructions = row["special_dosing_instructions"].ToString(),
                    MultiDoseInstructions = row["multi_dose_instructions"].ToString(),
                    InventoryDispensingRuleID = Convert.ToInt32(row["inventory_dispensing_rule_id"])
                };
                return idm;

            }
            catch (Exception)
            {

                // Rethrows unchanged with the original stack trace, so callers see the same
                // exception they would get without the try block.
                throw;
            }
        }
        #endregion
    }
    #endregion
}
