/*
 * Returns the current Unix time in whole UTC seconds, truncated to Int32.
 */
using System;

namespace ZennoVik.Utilities
{
	#region namespace ZennoVik.Utilities.DateTime
	public class DateTime
	{
		public static Int32 currentTimestamp {
			get {
				return (Int32) (System.DateTime.UtcNow - new System.DateTime(1970, 1, 1)).TotalSeconds;
			} 
		}
	}
	#endregion
}
