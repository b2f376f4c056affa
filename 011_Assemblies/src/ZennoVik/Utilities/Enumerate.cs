/*
 * Picks a random value of enum T with Random.Range, whose int upper bound is exclusive, or parses
 * a name with case-sensitive Enum.Parse.
 */
using System;

namespace ZennoVik.Utilities
{
	#region namespace ZennoVik.Utilities.Enumerate
	public class Enumerate
	{
		public static T GetRandom<T>()
		{
			Array values = Enum.GetValues(typeof(T));

			return (T)values.GetValue(UnityEngine.Random.Range(0, values.Length));
		}

		public static T Parse<T>(string enumString)
		{
			return (T)Enum.Parse(typeof(T), enumString);
		}
	}
	#endregion
}
