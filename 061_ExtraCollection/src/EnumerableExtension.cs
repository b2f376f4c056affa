/*
 * Adds a max-by search that makes one pass over the sequence and keeps the best element seen so
 * far.
 */
using System;
using System.Collections.Generic;

namespace ExtraCollection
{
    public static class EnumerableExtension
    {
        /// <summary>The first element with the greatest key, or default(T) when there is none.</summary>
        public static T FindMaxOrDefault<T, TKey>(this IEnumerable<T> source, Func<T, TKey> selector) where TKey : IComparable<TKey>
        {
            var found = default(T);
            var hasFound = false;
            foreach (var item in source)
            {
                // The strict > keeps the first of equal keys, and an empty source returns
                // default(T); for items after the first, the selector runs twice.
                if (!hasFound || selector(item).CompareTo(selector(found)) > 0)
                {
                    found = item;
                    hasFound = true;
                }
            }

            return found;
        }
    }
}
