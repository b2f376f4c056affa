/*
 * Handles the close button. A press disables this image's raycast, logs a "cancel" tap and plays
 * the "Pump" trigger. OnEndPump then asks Root.Instance to hide both the dialog and the blocking
 * mask. Dialog.OnEndHide later unloads the banner scene through Manager.Hide. Only this button is
 * blocked, and the shared EventActivator is not touched.
 */
using System;
using AccessorUtility;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using JalsaTia.Gummi.Library;

namespace JalsaTia.Common.Banner.Assembly
{
    /// <summary>
    /// バナー閉じるボタンのクラス。
    /// </summary>
    /// <remarks>「✗閉じる」ボタン。</remarks>
    public class ButtonClose : UIBehaviour, IAnimatorAccessor
    {
        /// <summary>
        /// Animator: Trigger Name Pump.
        /// </summary>
        /// <remarks>パックン</remarks>
        private const string ANIMATOR_TRIGGER_NAME_PUMP = "Pump";

        /// <summary>
        /// MonoBehaviourメソッド。
        /// </summary>
        /// <returns>なし</returns>
        protected override void Start()
        {
            base.Start();
            // Pointer-down, not click, starts the close sequence, so the reaction begins at touch
            // start.
            this.OnPointerDownAsObservable().Subscribe(new System.Action<PointerEventData>(this.OnPointerDown));
        }
        /// <summary>
        /// 更新時のイベントハンドラ。
        /// </summary>
        /// <returns>なし</returns>
        private void Update()
        {
        }
        /// <summary>
        /// バナー閉じるボタンの有効化の無効化。
        /// </summary>
        /// <returns>なし</returns>
        private void Deactivate()
        {
            // With raycastTarget off, this Image stops receiving pointer events, so a second tap
            // cannot log or pump again while the animation runs.
            GetComponent<Image>().raycastTarget = false;
        }
        /// <summary>
        /// バナー閉じるのパンプ（揺れるアニメーション）。
        /// </summary>
        /// <returns>なし</returns>
        private void Pump()
        {
            this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_PUMP);
        }
        /// <summary>
        /// クリックされた時の処理。
        /// </summary>
        /// <returns>なし</returns>
        private void OnPointerDown(PointerEventData eventData)
        {
            Deactivate();
            // Shares pavilion, screen and trigger with the banner tap and differs only in the
            // item, "cancel" versus "banner".
            Gummi.Library.FirebaseAnalytics.LogEventTap("gummi", "dialog", "cancel", "result_banner");
            Pump();
        }
        /// <summary>
        /// バナー閉じるのパンプ（揺れるアニメーション）の終了時の処理。
        /// </summary>
        /// <returns>なし</returns>
        public void OnEndPump()
        {
            // Root.Instance is set in Root.Awake, so this relies on the banner scene's Root still
            // being alive when the pump ends.
            Root.Instance.Hide();
        }
    }
}
