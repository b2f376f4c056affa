using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Belterel.Data.Entity
{
    /// <summary>
    /// フレンドのEntityのInterface
    /// </summary>
    public interface IFriendEntity : IGenericEntity
    {
        /// <summary>
        /// 通常時のフレンドのプロパティ
        /// </summary>
        Sprite NormalImage { get; }

        /// <summary>
        /// スマイル時のフレンドのプロパティ
        /// </summary>
        Sprite SmileImage { get; }
    }
}
