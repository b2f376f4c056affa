using System;
using UnityEngine;


namespace JalsaTia.Solbevio.Utility
{
    /// <summary>
    /// インターフェース：乱数
    /// </summary>
    public interface IRandom
    {
        /// <summary>
        /// 範囲指定して乱数を取得する
        /// </summary>
        int Range(int min, int max);
    }
}
