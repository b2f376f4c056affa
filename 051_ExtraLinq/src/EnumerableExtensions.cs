using System.Collections.Generic;
using System.Linq;

namespace ExtraLinq
{
    public static class EnumerableExtensions
    {
        /// <summary>A shuffled copy, drawn with UnityEngine.Random (not an extension: System.Linq has one).</summary>
        public static IEnumerable<T> Shuffle<T>(IEnumerable<T> source) => source.OrderBy(_ => UnityEngine.Random.value).ToList();
    }
}
