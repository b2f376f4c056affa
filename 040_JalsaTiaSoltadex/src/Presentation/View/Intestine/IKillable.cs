using UnityEngine;

namespace JalsaTia.Soltadex.Presentation.View.Intestine
{
    /// <summary>
    /// 殺されるために必須なインターフェース
    /// </summary>
    public interface IKillable
    {
        /// <summary>
        /// 死んだ結果を出す
        /// </summary>
        void SetKilled();

        /// <summary>
        /// 死ぬ
        /// </summary>
        void Kill();

        /// <summary>
        /// Matches the Unity component property name, so a MonoBehaviour satisfies it without extra
        /// code.
        /// </summary>
        GameObject gameObject { get; }
    }
}
