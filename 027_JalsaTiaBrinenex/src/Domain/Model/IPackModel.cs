using CAFU.Core.Domain.Model;
using JalsaTia.Brinenex.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Brinenex.Domain.Model
{
    /// <summary>
    /// Display data for one pack.
    /// </summary>
    public interface IPackModel : IModel
    {
        /// <summary>
        /// パックのタイプ
        /// </summary>
        PackType Type { get; set; }

        /// <summary>
        /// 単語の名前
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// 単語の画像
        /// </summary>
        Sprite Image { get; set; }
        
        /// <summary>
        /// 単語の名前の画像
        /// </summary>
        Sprite NameImage { get; set; }

        /// <summary>
        /// 正解音声
        /// </summary>
        AudioClip Audio { get; set; }
    }
}
