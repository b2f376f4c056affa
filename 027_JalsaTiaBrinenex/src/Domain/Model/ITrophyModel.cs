using CAFU.Core.Domain.Model;
using UnityEngine;

namespace JalsaTia.Brinenex.Domain.Model
{
    /// <summary>
    /// トロフィー
    /// </summary>
    public interface ITrophyModel : IModel
    {
        /// <summary>
        /// 画像
        /// </summary>
        Sprite Image { get; set; }
        
        /// <summary>
        /// 必要なプレイ回数
        /// </summary>
        int RequiredPlayCount { get; set; }
        
        /// <summary>
        /// 褒め言葉の音声
        /// </summary>
        AudioClip PraiseVoice { get; set; }
    }
}
