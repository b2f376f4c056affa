/*
 * Drives the tutorial's NEXT/SKIP button by setting Animator triggers and hands its animation
 * callbacks on to the scene Root. Start ties the button to the shared event-activation control and
 * subscribes to pointer-down. A press stops the Image from taking further pointer events, logs a
 * tap and fires the Pump trigger. OnEndShow turns shared event handling back on after the button
 * has appeared. OnEndPump asks Root to start the tutorial's hide sequence.
 */
using System;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using UniRx;
using UniRx.Triggers;

using UnityModule;

using JalsaTia.Gummi.Library;

namespace JalsaTia.Gummi.Assembly.Game_Tutorial
{
    /// <summary>
    /// ボタン（NEXT & SKIP）のコントローラクラス。
    /// </summary>
    public class ButtonNext : UIBehaviour
    {
        // ボタンのAnimatorクラス
        Animator animator = null;

        // ボタンのAnimatorのトリガー名
        const string ANIMATOR_TRIGGER_NAME_SHOW = "Show";
        const string ANIMATOR_TRIGGER_NAME_PUMP = "Pump";
        const string ANIMATOR_TRIGGER_NAME_HIDE = "Hide";

        /// <summary>
        /// ボタンのAnimatorのプロパティ。
        /// </summary>
        public Animator Animator
        {
            get
            {
                // The Animator is looked up on first access and then cached. Unity's == null check
                // is also true for a destroyed component, so the lookup runs again in that case.
                if (animator == null)
                {
                    animator = gameObject.GetComponent<Animator>();
                }
                return animator;
            }
        }

        /// <summary>
        /// MonoBehaviourのStartメッセージ。
        /// </summary>
        protected override void Start()
        {
            base.Start();

            // NEXT表示のイベントコントロールを登録する
            this.RegisterEventActivationHandler();

            // ボタンをプッシュしたら処理を実行。
            this.OnPointerDownAsObservable().Subscribe(OnPointerDown);
        }

        /// <summary>
        /// MonoBehaviourのUpdateメッセージ。
        /// </summary>
        void Update()
        {
        }

        /// <summary>
        /// 無効にする。
        /// </summary>
        void Deactivate()
        {
            // Turning off raycastTarget stops the Image from receiving pointer events, so later
            // presses no longer reach OnPointerDown. Nothing in this class turns it back on.
            GetComponent < Image>().raycastTarget = false;
        }

        /// <summary>
        /// 表示する。
        /// </summary>
        public void Show()
        {
            Animator.SetTrigger(ANIMATOR_TRIGGER_NAME_SHOW);
        }

        /// <summary>
        /// プッシュする。
        /// </summary>
        void Pump()
        {
            Animator.SetTrigger(ANIMATOR_TRIGGER_NAME_PUMP);
        }

        /// <summary>
        /// 隠す。
        /// </summary>
        public void Hide()
        {
            Animator.SetTrigger(ANIMATOR_TRIGGER_NAME_HIDE);
        }

        /// <summary>
        /// クリックされたら処理を実行。
        /// </summary>
        /// <param name="eventData">UGUIのイベントデータ</param>
        void OnPointerDown(PointerEventData eventData)
        {
            // Deactivating comes first so a second press during the Pump animation cannot start
            // the sequence again.
            Deactivate();
            FirebaseAnalytics.LogEventTap("gummi", "game_tutorial", "skip");
            Pump();
        }

        /// <summary>
        /// NEXT表示が完了した時。
        /// </summary>
        public void OnEndShow()
        {
            // Reactivates the shared EventActivator that Root.Start deactivates, so input is
            // handled again only once NEXT has finished appearing.
            Singleton < EventActivator>.Instance.Activate();
        }

        /// <summary>
        /// NEXTがクリックされてプッシュが完了した時の処理。
        /// </summary>
        public void OnEndPump()
        {
            // Root.PlayHideAnimation stops the voice of each tutorial whose show flag is set and
            // triggers its Hide. The tutorial's hide callbacks then hide this button and unload
            // the scene.
            Root.Instance.PlayHideAnimation();
        }
    }
}
