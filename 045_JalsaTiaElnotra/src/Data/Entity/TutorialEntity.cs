/*
 * Immutable holder for a single flag that records whether the tutorial has been watched, set once
 * through the constructor.
 */
using CAFU.Core.Data.Entity;

namespace JalsaTia.Elnotra.Data.Entity
{
    /// <summary>
    /// チュートリアルエンティティ
    /// </summary>
    public class TutorialEntity : ITutorialEntity
    {
        /// <summary>
        /// チュートリアルエンティティ
        /// </summary>
        /// <param name="watchedTutorial">チュートリアル見たか</param>
        public TutorialEntity(bool watchedTutorial)
        {
            // The flag is read-only afterwards, so recording a change needs a new entity.
            WatchedTutorial = watchedTutorial;
        }

        /// <summary>チュートリアル見たか</summary>
        public bool WatchedTutorial { get; }
    }
}
