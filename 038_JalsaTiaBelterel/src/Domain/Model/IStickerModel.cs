/*
 * Sticker model: its name and icon image are read-only, while Position has a setter so callers can
 * change where it sits.
 */
using CAFU.Core.Domain.Model;
using static JalsaTia.Belterel.Application.Enumerate.Cosmetics;
using UnityEngine;

namespace JalsaTia.Belterel.Domain.Model
{
    /// <summary>
    /// ステッカー情報を持っているModelのInterface
    /// </summary>
    public interface IStickerModel : IModel
    {
        /// <summary>
        /// Which of the StickersName choices this sticker is.
        /// </summary>
        StickersName Name { get; }
        
        /// <summary>
        /// 選択アイコン画像
        /// </summary>
        Sprite Image { get; }

        /// <summary>
        /// ステッカーの位置
        /// </summary>
        Vector3 Position { get; set; }
    }
}
