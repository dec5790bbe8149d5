/*
 * Rounds numbers to a number of decimal places, 2 by default, and returns a decimal. Every
 * overload other than the decimal one converts its value with Convert.ToDecimal and then calls the
 * decimal overload, so the rounding rule lives in one place.
 */
using System;

namespace Tortara.Framework.WebAPI.Shared.Extensions
{
    public static class DecimalExtensions
    {
        private const byte CURRENCY_DECIMAL_PLACES = 2;
        public static decimal ToCurrency(this decimal value, int decimalPlaces = CURRENCY_DECIMAL_PLACES)
        {
            // Math.Round on a decimal uses banker's rounding, so midpoints go to the even digit:
            // 2.345 becomes 2.34 and 2.355 becomes 2.36. A decimalPlaces value outside 0 to 28
            // throws ArgumentOutOfRangeException.
            return Math.Round(value, decimalPlaces); ;
        }

        public static decimal ToCurrency(this float value, int decimalPlaces = CURRENCY_DECIMAL_PLACES)
        {
            // Converting a float keeps at most seven significant digits before rounding. NaN,
            // infinity and values beyond the decimal range throw OverflowException.
            return Convert.ToDecimal(value).ToCurrency(decimalPlaces);
        }

        public static decimal ToCurrency(this double value, int decimalPlaces = CURRENCY_DECIMAL_PLACES)
        {
            return Convert.ToDecimal(value).ToCurrency(decimalPlaces);
        }
        public static decimal ToCurrency(this int value, int decimalPlaces = CURRENCY_DECIMAL_PLACES)
        {
            return Convert.ToDecimal(value).ToCurrency(decimalPlaces);
        }

        public static decimal ToCurrency(this long value, int decimalPlaces = CURRENCY_DECIMAL_PLACES)
        {
            return Convert.ToDecimal(value).ToCurrency(decimalPlaces);
        }

        public static decimal ToCurrency(this short value, int decimalPlaces = CURRENCY_DECIMAL_PLACES)
        {
            return Convert.ToDecimal(value).ToCurrency(decimalPlaces);
        }
    }
}
