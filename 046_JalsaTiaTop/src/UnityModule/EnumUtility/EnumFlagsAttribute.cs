using System;
using UnityEngine;

namespace UnityModule.EnumUtility
{
    /// <summary>
    /// マスクして使用出来る様に、Enum分を 2の累乗表現を行う属性値
    /// 0,1,2,4,8,16,32,...と続く。
    /// 
    /// [Flags, EnumFlags]
    /// enum Test
    /// {
    ///     None    = 0,
    ///     Attack = (1 &lt;&lt; 0), // Bit演算子
    ///     Defence = (1 &lt;&lt; 1), // Bit演算子
    ///     All    = Attack | Defence,
    /// }
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Field)]
    public sealed class EnumFlagsAttribute : PropertyAttribute
    {
    }
}
