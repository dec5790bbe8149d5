using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using HL7SDK.Cda;

namespace Tortara.Framework.Common
{
	public static class ItemGetter
	{
		/// <summary>
		/// This is used for "use bit weekly" encoding.
		/// This is the way the active days of the week are stored.
		/// </summary>
		public static bool GetBitwiseBool(this byte bits, Weekday weekday)
		{
			//Determine if day falls in byte within 11111111
			return (bits & (1 << ((int) weekday-1))) != 0;
		}
		public static bool GetBitwiseBool(this string bits, Weekday weekday)
		{
			// A string with any character other than 0 or 1 is treated as all days set. An empty
			// string passes this check, and Convert.ToByte then throws.
			if (!bits.All(c => "01".Contains(c)))
			{
				bits = "11111111";
			}

			//To Byte - Check for potential out of bounds
			if (bits.Length > 8)
			{
				bits = bits.PadLeft(8, '0');
			}

			return GetBitwiseBool(System.Convert.ToByte(bits, 2), weekday);
		}


		/// <summary>
		/// Paths are taken relative to the parsed element, and "order/" is added when it is
		/// missing.
		/// </summary>
		public static string GetDosingInfo(this XElement xml, string xpath)
		{
			if (!xpath.StartsWith("order/"))
			{
				xpath = "order/" + xpath;
			}

			return xml.XPathSelectElement(xpath)?.Value ?? string.Empty;
		}

		public static T GetByType<T>(this IADXPCollection addrItems) where T : class
		{
			foreach (var addr in addrItems)
			{
				if (addr as T != null)
				{
					return (T) addr;
				}
			}

			return null;
		}

		//Needed for Use Bits weekly encoding.
		public enum Weekday
		{
			Sunday		= 7,
			Monday		= 6,
			Tuesday 	= 5,
			Wednesday   = 4,
			Thursday	= 3,
			Friday		= 2,
			Saturday	= 1
		}
	}
}
