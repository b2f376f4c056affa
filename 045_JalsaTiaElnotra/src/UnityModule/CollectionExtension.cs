/*
 * Collection helpers: a Fisher–Yates shuffle into a new list, a random pick, and stack or queue
 * style pushes and pops on LinkedList.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalsatia.Elnotra.UnityModule
{
	public static class CollectionExtension
	{
		/// <summary>
		/// シャッフルした結果を返す
		/// </summary>
		public static IList<T> Shuffle<T>(this IEnumerable<T> list)
		{
			var r = list.ToList();
			var rng = new System.Random();
			int n = r.Count;
			while (n > 1)
			{
				--n;
				// k runs from 0 to n inclusive, so an item may swap with itself; with 3 items n is
				// 2 and then 1.
				int k = rng.Next(n + 1);
				T value = r[k];
				r[k] = r[n];
				r[n] = value;
			}
			return r;
		}
        
		public static T GetRandom<T>(this IList<T> list)
		{
			if (!list.Any())
			{
				return default(T);
			}

			// The int overload of Range excludes the max, so the index runs from 0 to Count-1.
			return list[UnityEngine.Random.Range(0, list.Count)];
		}
        
		public static void Push<T>(this LinkedList<T> list, T item)
		{
			list.AddLast(item);
		}
        
		public static T Pop<T>(this LinkedList<T> list)
		{
			// Last and First are null on an empty list, so Pop and Shift throw there.
			var r = list.Last.Value;
			list.RemoveLast();
			return r;
		}
        
		public static T Shift<T>(this LinkedList<T> list)
		{
			var r = list.First.Value;
			list.RemoveFirst();
			return r;
		}
        
		public static void Unshift<T>(this LinkedList<T> list, T item)
		{
			list.AddFirst(item);
		}
	}

}
