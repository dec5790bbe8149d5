/*
 * Turns an int into a nullable BillableServices and tests numbers for zero.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared.Extensions
{
    public static class ObjectExtensions
    {
        public static BillableServices? GetBillableService(this object obj, int value)
        {
            BillableServices? retBillableService = null;

            BillableServices outService;
            // A null obj gives null. Otherwise Enum.TryParse on the digits accepts any int, so 999
            // yields (BillableServices)999 even when no member has that value.
            if (obj != null &&
                Enum.TryParse(Convert.ToString(value), out outService))
            {
                retBillableService = outService;
            }

            return retBillableService;
        }

        /// <summary>
        /// The int is widened to long so both overloads share one check.
        /// </summary>
        public static bool NotZero(this int value) => NotZero((long)value);

        public static bool NotZero(this long value) => value != 0;
    }
}
