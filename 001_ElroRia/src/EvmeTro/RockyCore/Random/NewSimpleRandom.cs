// * 
// * Input:
// * seed value - the first random number generated is a function of this
// * max value - the random number returned will be between 0 and max, not inclusive of max.
// * 
using System;
using System . IO;
using System . Linq;
using System . Text;
using UnityEngine;

namespace EvmeTro.RockyCore.Random
{
	public static class NewSimpleRandom
	{
		// Numerical Recipes in C
		// 2 ^ 31 - 1
		const int MM = 2147483647;
		const int AA = 48271;
		const int QQ = 44488; /* = (int) MM / (int) AA */
		const int RR = 3399; /* = MM % AA. */

		private static int seed;

		// seed pseudo number generator
		public static void SetSeed(int pSeed)
		{
			int value = (int)pSeed;
			unchecked
			{
				// unchecked because the constant exceeds int range; the cast keeps its low 32
				// bits.
				value = (int)(value ^ 3740067437L);
			}

			seed = value;
		}
		
		/// <summary>
		/// Returns the next pseudo random number.
		/// </summary>
		private static int next()
		{
			// QQ and RR split the product so AA * seed is never formed in full; a negative result
			// is wrapped by adding MM.
			int temp = (int) (AA * (seed % QQ) - RR * (seed / QQ));

			if( temp < 0 )
			{
				temp = temp + MM;
			}

			seed = temp;

			return seed;
		}

		public static int NextInt()
		{
			return next();
		}

		public static int NextInt(int maxInt)
		{
			// maxInt must be non-zero; zero throws DivideByZeroException.
			return NextInt() % maxInt;
		}

		public static int NextInt(int minInt, int maxInt)
		{
			// Needs maxInt > minInt; adding minInt shifts the zero-based result up.
			return NextInt(maxInt - minInt) + minInt;
		}
	}
}
