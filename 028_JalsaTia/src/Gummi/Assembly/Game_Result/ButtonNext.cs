/*
 * Drives the result scene's next button. Show plays its appearance animation. A press blocks
 * input, logs the tap and plays the Pump animation. OnEndPump, which nothing here calls, then asks
 * the result Root to load the following stage.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using JalsaTia.Gummi.Library;

namespace JalsaTia.Gummi.Assembly.Game_Result
{
    public class ButtonNext : UIBehaviour
    {
        private const string ANIMATOR_TRIGGER_NAME_SHOW = "Show";
        private const string ANIMATOR_TRIGGER_NAME_PUMP = "Pump";

        // プロパティ
        private Animator animator;
        /// <summary>
        /// Fetched from the same object on first use and cached, so Show and Pump work without any
        /// setup in Start.
        /// </summary>
        public Animator Animator
        {
            get
            {
                if (animator == null)
                {
                    animator = gameObject.GetComponent<Animator>();
                }

                return animator;
            }
        }

        // Unity
        protected override void Start()
        {
            base.Start();

            // イベント制御を登録
            this.RegisterEventActivationHandler(true);

            // イベントを登録
            this.OnPointerDownAsObservable().Subscribe(OnPointerDown);
        }

        /// <summary>
        /// Update
        /// </summary>
        void Update()
        {

        }

        // パブリックメソッド
        /// <summary>
        /// 出現
        /// </summary>
        public void Show()
        {
            Animator.SetTrigger(ANIMATOR_TRIGGER_NAME_SHOW);
        }

        // アニメーションイベントハンドラ
        /// <summary>
        /// ドクンドクンアニメーション
        /// </summary>
        private void Pump()
        {
            Animator.SetTrigger(ANIMATOR_TRIGGER_NAME_PUMP);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // Input is deactivated through the shared EventActivator first; ShowButtons in the
            // result Root reactivates it when buttons appear again.
            UnityModule.Singleton<EventActivator>.Instance.Deactivate();

            FirebaseAnalytics.LogEventTap(
                "gummi",
                "game",
                "next",
                new FirebaseAnalytics.Parameter("package_id", Model.Manager.Instance.SelectedPackage.Id),
                new FirebaseAnalytics.Parameter("stage_id", UnityModule.Singleton<Manager.Game>.Instance.Stage.Wave)
            );

            Pump();
        }

        public void OnEndPump()
        {
            // Root resolves to the result scene's Root here; it does nothing if there is no stage
            // with the next wave number.
            Root.Instance.PlayNextGame();
        }
    }
}
