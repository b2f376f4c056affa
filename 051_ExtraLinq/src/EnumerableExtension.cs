using System;
using System.Collections.Generic;
using System.Linq;

namespace ExtraLinq
{
    public static class EnumerableExtension
    {
        /// <summary>
        /// One element picked at random; throws on an empty sequence.
        /// </summary>
        public static T Random<T>(this IEnumerable<T> source)
        {
            var list = source as IList<T> ?? source.ToList();
            return list[UnityEngine.Random.Range(0, list.Count)];
        }

        /// <summary>The first element of each key, in order.</summary>
        public static IEnumerable<T> Distinct<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector) =>
            source.GroupBy(keySelector).Select(group => group.First());

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source) => source == null || !source.Any();

        /// <summary>Runs the action on each element, in order.</summary>
        public static void Each<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
            {
                action(item);
            }
        }
    }
}
