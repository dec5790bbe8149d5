/*
 * Random subclass that builds random strings of digits and ASCII letters, eight characters long by
 * default.
 */
using System;

namespace Tortara.Framework.Common
{
	public class RandomGenerator : Random 
	{
		public RandomGenerator() : base ((int) DateTime.Now.Ticks)
		{
		}


		public RandomGenerator(int seed) : base (seed)
		{
		}

		public string NextAlphanumeric()
		{
			return NextAlphanumeric(8);
		}

		public string NextAlphanumeric(int length)
		{
			string nextString = "";
			int nextValue;

			for (int i = 0; i < length; i++)
			{
				// Next(0,62) gives 0 to 61: 0–9 map to '0'–'9', 10–35 map to 'A'–'Z', and 36–61
				// map to 'a'–'z'.
				nextValue = Next(0,62);
				if (nextValue < 10)
					nextString += ((char)(nextValue + 48)).ToString();
				else if (nextValue < 36)
					nextString += ((char)(nextValue + 55)).ToString();
				else
					nextString += ((char)(nextValue + 61)).ToString();
			}

			return nextString;
		}
	}
}
