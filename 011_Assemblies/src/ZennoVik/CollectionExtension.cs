/*
 * List helpers that draw on Unity's random generator.
 */
using System.Collections.Generic;

namespace ZennoVik
{
    public static class CollectionExtension
    {
        // Shuffles the list in place.
        public static void Shuffle<T>(this List<T> list)
        {
            // Fisher–Yates: each slot from the end swaps with a random index at or below it;
            // Range's int maximum is exclusive, hence i + 1.
            for (var i = list.Count - 1; i > 0; i--)
            {
                var j = UnityEngine.Random.Range(0, i + 1);
                var t = list[i]; list[i] = list[j]; list[j] = t;
            }
        }

        public static T GetRandom<T>(this List<T> list)
        {
            return list[UnityEngine.Random.Range(0, list.Count)];
        }
    }
}
