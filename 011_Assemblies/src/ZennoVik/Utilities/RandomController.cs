/*
 * Shares one static Random across calls; Range includes the lower bound and excludes the upper.
 */
using System;

namespace ZennoVik.Utilities
{
	public class RandomController
	{
		private static System.Random rand = new System.Random();
		public static int Range(int moreThanEqual, int lessThan)
		{
			return rand.Next(moreThanEqual, lessThan);
		}
	}
}
