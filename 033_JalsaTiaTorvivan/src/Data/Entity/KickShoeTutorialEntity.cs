/*
 * Holds one watched-tutorial flag in a public field, so other code can still change it after
 * construction.
 */
using CAFU.Core.Data.Entity;

namespace JalsaTia.Torvivan.Data.Entity
{
    /// <summary>
    /// 靴飛ばしチュートリアルエンティティ
    /// </summary>
	public class KickShoeTutorialEntity : IKickShoeTutorialEntity
    {
        /// <summary>
        /// チュートリアルを見たかどうか
        /// </summary>
        public bool IsWatchedTutorial;

        public KickShoeTutorialEntity(bool value)
        {
            IsWatchedTutorial = value;
        }
    }
}
