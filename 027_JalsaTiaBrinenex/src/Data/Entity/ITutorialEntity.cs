/*
 * Declares the stored entity holding whether the tutorial video was watched.
 */
using CAFU.Core.Data.Entity;

namespace JalsaTia.Brinenex.Data.Entity
{
    public interface ITutorialEntity : IEntity
    {
        /// <summary>
        /// チュートリアル動画視聴済みか
        /// </summary>
        bool Watched { get; set; }
    }
}
