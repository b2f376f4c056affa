/*
 * Picks a random member of an enum type, excluding any member named Undefined.
 */
using ExtraLinq;
using System;
using System.Linq;

namespace JalsaTia.Common.Avatar.Utility
{
    /// <summary>
    /// Enumユーティリティ
    /// </summary>
    public static class EnumUtil
    {
        /// <summary>
        /// Undefined以外のランダムの値を取る
        /// </summary>
        /// <typeparam name="TEnum"></typeparam>
        /// <returns></returns>
        public static TEnum GetRandomWithoutUndefined<TEnum>() where TEnum:struct
        {
            // Members are matched by name, not value; if none remain, FirstOrDefault returns
            // default(TEnum), which is zero.
            return Enum.GetValues(typeof(TEnum))
                .Cast<TEnum>()
                .Where(it => it.ToString() != "Undefined")
                .Shuffle()
                .FirstOrDefault();
        }
    }
}
