/*
 * Returns every declared value of an enum type as a typed array.
 */
#region Namespace
using System;
using System.Linq;
#endregion

namespace JalsaTia.Solbevio.Util
{
    public static class EnumUtility
    {
        /// <summary>
        /// 列挙型の全ての値を取得する
        /// </summary>
        public static TEnum[] All<TEnum>() where TEnum : struct
        {
            // A non-enum struct makes Enum.GetValues throw ArgumentException; aliases such as
            // MasuType.Normal appear alongside Nothing.
            return Enum.GetValues(typeof(TEnum)).Cast<TEnum>().ToArray();
        }
    }
}
