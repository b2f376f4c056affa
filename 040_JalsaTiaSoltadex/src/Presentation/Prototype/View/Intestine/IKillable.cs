/*
 * Contract for a killable object whose GameObject is reachable.
 */
using UnityEngine;

namespace JalsaTia.Soltadex.Presentation.Prototype.View.Intestine
{
    /// <summary>
    /// 死亡プロトタイプInterface
    /// </summary>
    public interface IKillable
    {
        void Kill();

        /// <summary>
        /// Named like Component.gameObject, so MonoBehaviours satisfy it implicitly.
        /// </summary>
        GameObject gameObject { get; }
    }
}
