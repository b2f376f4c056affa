/*
 * Immutable model of one sushi slot: its index, type and sprite. SushiModel creates these with the
 * plate-state sprite and uses the index as the slot's place in MakeSushiModelList.
 */
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;
using CAFU.Core.Domain.Model;

namespace JalsaTia.Elnotra.Domain.Model
{
    /// <summary>
    /// 握る寿司モデル
    /// </summary>
    public class MakeSushiModel : IMakeSushiModel
    {
        /// <summary>
        /// 握る寿司モデル
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <param name="sushiType">タイプ</param>
        /// <param name="sushiImage">画像</param>
        public MakeSushiModel(int index, SushiType sushiType, Sprite sushiImage)
        {
            // The index is not checked here; SushiModel sets it to the list position so that the
            // two agree.
            Index      = index;
            SushiType = sushiType;
            SushiImage = sushiImage;
        }

        /// <summary>インデックス</summary>
        public int Index { get; }

        /// <summary>寿司タイプ</summary>
        public SushiType SushiType { get; }

        /// <summary>寿司画像</summary>
        public Sprite SushiImage { get; }
    }
}
