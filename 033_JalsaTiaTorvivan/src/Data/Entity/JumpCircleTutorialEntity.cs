/*
 * Holds a single watched-tutorial flag. The flag is fixed by the constructor and has no setter, so
 * it cannot change after construction.
 */
using CAFU.Core.Data.Entity;

namespace JalsaTia.Torvivan.Data.Entity
{
    /// <summary>
    /// ジャンプサークルチュートリアルエンティティ.
    /// </summary>
    public class JumpCircleTutorialEntity : IJumpCircleTutorialEntity
    {
        public JumpCircleTutorialEntity(bool watchedTutorial)
        {
            WatchedTutorial = watchedTutorial;
        }

        /// <summary>
        /// チュートリアルを閲覧済みか.
        /// </summary>
        public bool WatchedTutorial { get; }
    }
}
