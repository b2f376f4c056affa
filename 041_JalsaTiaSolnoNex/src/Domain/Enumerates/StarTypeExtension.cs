/*
 * Turns a StarType into points by subtracting its numeric value from the count of StarType names.
 * For example, with three names, value 0 gives 3 and value 2 gives 1.
 */
using JalsaTia.SolnoNex.Data.Entity;

namespace JalsaTia.SolnoNex.Domain.Enumerates
{
    public static class StarTypeExtension
    {
        public static int GetPoint(this StarType starType)
        {
            var maxCount = System.Enum.GetNames(typeof(StarType)).Length;
            return maxCount - (int) starType;
        }
    }
}
