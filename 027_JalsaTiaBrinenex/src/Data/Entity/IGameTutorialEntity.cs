/*
 * Declares the stored entity holding whether the game tutorial was watched.
 */
using CAFU.Core.Data.Entity;
namespace JalsaTia.Brinenex.Data.Entity
{
    public interface IGameTutorialEntity : IEntity
    {
        /// <summary>
        /// 視聴済みか
        /// </summary>
        bool Watched { get; set; }

    }
}
