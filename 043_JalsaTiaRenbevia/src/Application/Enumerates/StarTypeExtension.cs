/*
 * Scores a star type as the number of StarType names minus its numeric value.
 */
using System;

namespace JalsaTia.Renbevia.Application.Enumerates
{
	public static class StarTypeExtension
	{
		public static Int32 GetPoint(this StarType starType)
		{
			return Enum.GetNames(typeof(StarType)).Length - (Int32)starType;
		}
	}
}
