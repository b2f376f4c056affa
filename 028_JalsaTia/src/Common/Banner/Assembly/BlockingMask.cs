using UnityEngine;
using AccessorUtility;

namespace JalsaTia.Common.Banner.Assembly
{
    /// <summary>
    /// ブロッキングマスクのクラス。
    /// </summary>
    /// <remarks>見えないが、このコンポーネントのタッチをブロックするオープンのオブジェクト。</remarks>
    public class BlockingMask : MonoBehaviour, IAnimatorAccessor
    {
        /// <summary>
        /// Animator: Trigger Name Show.
        /// </summary>
        /// <remarks>出現</remarks>
        private const string ANIMATOR_TRIGGER_NAME_SHOW = "Show";
        /// <summary>
        /// Animator: Trigger Name Hide.
        /// </summary>
        /// <remarks>消滅</remarks>        
        private const string ANIMATOR_TRIGGER_NAME_HIDE = "Hide";

        /// <summary>
        /// MonoBehaviourメソッド。
        /// </summary>
        /// <returns>なし</returns>
        private void Start()
        {
            // The mask shows itself as soon as it starts, so touches behind the dialog are blocked
            // from the moment the banner scene opens.
            Show();
        }
        /// <summary>
        /// ブロッキングマスクを出現させる。
        /// </summary>
        /// <returns>なし</returns>
        private void Show()
        {
            this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_SHOW);
        }
        /// <summary>
        /// ブロッキングマスクを消す。
        /// </summary>
        /// <returns>なし</returns>
        public void Hide()
        {
            // Called by Root.Hide together with the dialog, so the mask and the dialog disappear
            // together.
            this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_HIDE);
        }
    }
}
