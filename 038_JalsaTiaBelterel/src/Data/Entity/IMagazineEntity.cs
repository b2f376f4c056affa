using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Belterel.Data.Entity
{
    /// <summary>
    /// 背景のEntityのInterface
    /// </summary>
    public interface IMagazineEntity : IGenericEntity
    {
        /// <summary>
        /// 背景画像
        /// </summary>
        Texture2D BackgroundImage { get; }
        
        /// <summary>
        /// アイコン画像
        /// </summary>
        Sprite IconImage { get; }

        /// <summary>
        /// 枠の色
        /// </summary>
        Color FrameColor { get; }
    }
}
