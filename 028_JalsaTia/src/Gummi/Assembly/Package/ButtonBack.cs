/*
 * Back button for the package screen. Start ties it to the shared event-activation control and
 * subscribes to pointer-down. A press blocks shared event handling, marks Root as showing the
 * confirm dialog, logs the tap and plays the Pump animation. When Pump ends, OnEndPump asks Root
 * to show the dialog. Activate and Deactivate switch whether the button's Image receives pointer
 * events.
 */
using System;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using AccessorUtility;

using UniRx;
using UniRx.Triggers;

using UnityModule;

using JalsaTia.Gummi.Library;
using JalsaTia.Gummi.Manager;

namespace JalsaTia.Gummi.Assembly.Package
{
    /// <summary>
    /// バックボタンのコントローラクラス。
    /// </summary>
    public class ButtonBack : UIBehaviour, IAnimatorAccessor
    {
        const string ANIMATOR_TRIGGER_NAME_PUMP = "Pump";

        /// <summary>
        /// MonoBehaviourのStartメッセージ。
        /// </summary>
        protected override void Start()
        {
            base.Start();

            // イベント発火のコントロールを登録する
            this.RegisterEventActivationHandler();

            // バックボタンをプッシュしたら処理を実行。
            this.OnPointerDownAsObservable().Subscribe(OnPointerDown);
        }

        /// <summary>
        /// MonoBehaviourのUpdateメッセージ。
        /// </summary>
        void Update()
        {
        }

        /// <summary>
        /// 有効にする。
        /// </summary>
        public void Activate()
        {
            GetComponent<Image>().raycastTarget = true;
        }

        /// <summary>
        /// 無効にする。
        /// </summary>
        public void Deactivate()
        {
            GetComponent<Image>().raycastTarget = false;
        }

        /// <summary>
        /// プッシュする。
        /// </summary>
        void Pump()
        {
            this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_PUMP);
        }

        /// <summary>
        /// クリックされたら処理を実行。
        /// </summary>
        /// <param name="eventData">UGUIのイベントデータ</param>
        void OnPointerDown(PointerEventData eventData)
        {
            // Deactivating the activator first also clears PackageScrollRect's activate flag, so
            // the carousel stops reacting while the dialog is on its way.
            Singleton < EventActivator>.Instance.Deactivate();
            // The flag is set when the button is pressed, before the dialog itself appears at the
            // end of Pump.
            Root.Instance.showingConfirmDialog = true;
            FirebaseAnalytics.LogEventTap("gummi", "package", "back");
            Pump();
        }

        /// <summary>
        /// Pumpアニメーションの終了時処理。
        /// </summary>
        public void OnEndPump()
        {
            // The dialog opens only after the Pump animation has finished playing.
            Root.Instance.ShowConfirmDialog();
        }
    }
}
