using System;
using System.Collections.Generic;
using System.Data;
using Tortara.Framework.WebAPI.Core.Shared.Extensions;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces.Extensions;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing.Extensions
{
    /// <summary>
    /// Takeout and frequency helpers hung off Dose. The dose instance itself is not read by any of
    /// them.
    /// </summary>
    public static class DoseExtensions
    {
        /// <summary>
        /// Determines how many takeouts are required for the return date.
        /// </summary>
        /// <param name="dose">The dose being extended.</param>
        /// <param name="drugTypeId">The id of the drug type.</param>
        /// <param name="frequency">The takeout days window (frequency) of the drug type.</param>
        /// <param name="startDate">The start date of the takeout window. In general this is the day after giving the patient the last dose.</param>
        /// <param name="returnDate">The date the patient will return for the next dose.</param>
        /// <param name="sqlHelperFunction">The sqlHelper function used to call the stored proc.</param>
        /// <returns>Takeouts integer</returns>
        public static int CalculateTakeouts(this Dose dose, int drugTypeId, int frequency, DateTime startDate, DateTime returnDate, Func<string, IEnumerable<object>, DataSet> sqlHelperFunction)
        {
            if (sqlHelperFunction == null)
            {
                throw new ArgumentNullException(nameof(sqlHelperFunction));
            }

            // Passes null as the manager, so the count depends only on the given dates, frequency
            // and stored-procedure call.
            return IDoseMgrExtensions.CalculateTakeouts(null, drugTypeId, frequency, startDate, returnDate, sqlHelperFunction);
        }

        public static int CalculateTakeouts(this Dose dose, int drugTypeId, int frequency, DateTime startDate, DateTime returnDate, IDoseMgr doseManager)
        {
            if (doseManager == null)
            {
                throw new ArgumentNullException(nameof(doseManager));
            }

            // The manager expects the return date first and the frequency last, unlike the order
            // of this method's parameters.
            return doseManager.CalculateTakeOuts(returnDate, drugTypeId, startDate, frequency);
        }

        /// <summary>
        /// Gets the dose frequency.
        /// </summary>
        /// <param name="dose">The dose being extended.</param>
        /// <param name="drugTypeId">The id of the drug type to get the frequency for.</param>
        /// <param name="sqlStoredProcedure">The stored proc that returns the drug types.</param>
        /// <param name="parameters">The parameters of the stored proc.</param>
        /// <param name="sqlHelperFunction">The sqlHelper function used to call the stored proc.</param>
        /// <returns>The frequency of the drug type, or 0 if it is not found.</returns>
        public static int GetFrequency(this Dose dose, int drugTypeId, string sqlStoredProcedure, IEnumerable<object> parameters, Func<string, IEnumerable<object>, DataSet> sqlHelperFunction)
        {
            if (string.IsNullOrWhiteSpace(sqlStoredProcedure))
            {
                throw new ArgumentNullException(nameof(sqlStoredProcedure));
            }

            if (sqlHelperFunction == null)
            {
                throw new ArgumentNullException(nameof(sqlHelperFunction));
            }

            // The procedure returns all drug types; the wanted one is picked out below by id.
            DataSet dsDrugTypeDisplay = sqlHelperFunction(sqlStoredProcedure, parameters);
            var dvDrugTypes = default(DataView);
            int frequency = default(int);

            if (dsDrugTypeDisplay != null && dsDrugTypeDisplay.Tables.Any() && dsDrugTypeDisplay.FirstTable().Any())
            {
                dvDrugTypes = new DataView(dsDrugTypeDisplay.FirstTable());
                // The filter is built from an int, so it is always a plain numeric comparison.
                dvDrugTypes.RowFilter = "id = " + drugTypeId.ToString();
                // With no matching id the frequency stays 0; if several rows match, only the first
                // is used.
                if (dvDrugTypes.Count > 0)
                    frequency = Convert.ToInt32(dvDrugTypes[0]["frequency"]);
            }

            return frequency;
        }
    }
}
