using CAFU.Core.Data.Entity;
using UnityEngine;

namespace JalsaTia.Dalrevel.Data.Entity
{
    /// <summary>
    /// A voiced comment and the image shown with it.
    /// </summary>
    public interface IMasterCommentEntity : IEntity
    {
        /// <summary> コメント音声 </summary>
        AudioClip Comment { get; set; }
        /// <summary> 表示するイメージ </summary>
        Sprite Image { get; set; }
    }
}
