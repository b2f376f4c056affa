using AccessorUtility;
using UnityEngine;
using UnityModule;
using JalsaTia.Gummi.Library;

namespace JalsaTia.Common.Banner.Assembly
{
    /// <summary>
    /// バナー表示のダイアログのクラス。
    /// </summary>
    public class Dialog : MonoBehaviour, IAnimatorAccessor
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
        /// ゲームオブジェクトが動き始める時に呼ばれる。
        /// </summary>
        /// <returns>なし</returns>
        private void Start()
        {
            // The show event is logged once each time the banner scene starts.
            Gummi.Library.FirebaseAnalytics.LogEventShow("gummi", "dialog", "result_banner");
            Show();
        }
        /// <summary>
        /// バナーを出現させる。
        /// </summary>
        /// <returns>なし</returns>
        private void Show()
        {
            // NOTE: Call event.
            if (Manager.Instance.OnBeforeShow != null)
            {
                // OnBeforeShow runs before the Show trigger is set, so a listener sees the dialog
                // before any animation.
                Manager.Instance.OnBeforeShow();
            }
            this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_SHOW);
        }
        /// <summary>
        /// バナーを消す。
        /// </summary>
        /// <returns>なし</returns>
        public void Hide()
        {
            // NOTE: Call event.
            if (Manager.Instance.OnBeforeHide != null)
            {
                // OnBeforeHide runs before the Hide trigger is set.
                Manager.Instance.OnBeforeHide();
            }
            this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_HIDE);
        }
        /// <summary>
        /// バナーを出現させる時の終了時の処理。
        /// </summary>
        /// <returns>なし</returns>
        public void OnEndShow()
        {
            // NOTE: Call event.
            if (Manager.Instance.OnAfterShow != null)
            {
                // Called at the end of the Show animation. Input is switched back on only after
                // the dialog is fully shown.
                Manager.Instance.OnAfterShow();
            }
            Singleton<EventActivator>.Instance.Activate();
        }
        /// <summary>
        /// バナーを消す時の終了時の処理。
        /// </summary>
        /// <returns>なし</returns>
        public void OnEndHide()
        {
            // NOTE: Call event.
            if (Manager.Instance.OnAfterHide != null)
            {
                // OnAfterHide runs before the scene is unloaded, while the banner objects still
                // exist.
                Manager.Instance.OnAfterHide();
            }
            Singleton<EventActivator>.Instance.Activate();
            // Unloads the banner scene; this object is destroyed with it, so no code should follow
            // this call.
            Manager.Instance.Hide();
        }
    }
}
