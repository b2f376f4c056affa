/*
 * Adds collection helpers: a shuffled copy, a random pick, and stack or queue moves at either end
 * of a linked list.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace UnityModule
{
    public static class CollectionExtension
    {
        /// <summary>
        /// Shuffles a copy by swapping from the end down: with three items, slot 2 takes a random
        /// index from 0 to 2, then slot 1 one from 0 to 1.
        /// </summary>
        public static IList<T> Shuffle<T>(this IEnumerable<T> list)
        {
            var result = list.ToList();
            var rnd = new System.Random();
            var n = result.Count;
            while (n > 1)
            {
                n--;
                var k = rnd.Next(n + 1);
                var value = result[k];
                result[k] = result[n];
                result[n] = value;
            }
            return result;
        }

        /// <summary>
        /// Empty lists give default(T); integer Range excludes its maximum, so the index runs from
        /// 0 to Count-1.
        /// </summary>
        public static T GetRandom<T>(this IList<T> list)
        {
            if (!list.Any())
            {
                return default(T);
            }

            return list[UnityEngine.Random.Range(0, list.Count)];
        }

        public static void Push<T>(this LinkedList<T> list, T item)
        {
            list.AddLast(item);
        }

        /// <summary>
        /// Pop and Shift read Last or First, which are null on an empty list, so both throw in that
        /// case.
        /// </summary>
        public static T Pop<T>(this LinkedList<T> list)
        {
            var result = list.Last.Value;
            list.RemoveLast();
            return result;
        }

        public static T Shift<T>(this LinkedList<T> list)
        {
            var result = list.First.Value;
            list.RemoveFirst();
            return result;
        }

        public static void Unshift<T>(this LinkedList<T> list, T item)
        {
            list.AddFirst(item);
        }
    }
}
