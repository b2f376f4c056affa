/*
 * Drives the darkening overlay behind the dialog through two Animator triggers: it fires "Show" by
 * itself in Start, and fires "Hide" only when Hide is called, which Root.Hide does together with
 * the dialog's own hide.
 */
using UnityEngine;
using AccessorUtility;

namespace JalsaTia.Common.Dialog.Assembly
{
    /// <summary>
    /// 暗転制御クラス
    /// </summary>
    public class BlockingMask : MonoBehaviour, IAnimatorAccessor
    {
        private const string ANIMATOR_TRIGGER_NAME_SHOW = "Show";
        private const string ANIMATOR_TRIGGER_NAME_HIDE = "Hide";

        private void Start()
        {
            this.Show();
        }

        /// <summary>
        /// アクティブにする
        /// </summary>
        private void Show()
        {
            this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_SHOW);
        }

        /// <summary>
        /// 非アクティブにする
        /// </summary>
        public void Hide()
        {
            this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_HIDE);
        }
    }
}
