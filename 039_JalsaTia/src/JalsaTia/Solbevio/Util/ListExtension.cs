/*
 * Finds the first element that matches, removes it from the list and returns it, or returns
 * default when nothing matches.
 */
#region Namespace
using System;
using System.Collections.Generic;
#endregion

namespace JalsaTia.Solbevio.Util
{
    public static class ListExtension
    {
        /// <summary>
        /// 条件に一致する最初の要素をリストから取り出す
        /// </summary>
        public static TValue ExtractFirst<TValue>(this List<TValue> list, Func<TValue, bool> matcher)
        {
            // Caching Count is sound because the loop returns immediately after the only RemoveAt.
            for (int count = list.Count, i = 0; i < count; i++)
            {
                if (matcher(list[i]))
                {
                    var value = list[i];
                    list.RemoveAt(i);
                    return value;
                }
            }
            // The default is null for reference types and 0 for ints, so a matched 0 looks the
            // same as no match.
            return default(TValue);
        }
    }
}
