/*
 * Drives the result scene's menu button. Show plays its appearance animation. A press blocks
 * input, logs the tap and plays the Pump animation. OnEndPump, which nothing here calls, then
 * hands over to the result Root to return to the package scene.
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
    public class ButtonMenu : UIBehaviour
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
            // Input is deactivated through the shared EventActivator before anything else; the
            // result Root's ShowButtons activates it again.
            UnityModule.Singleton<EventActivator>.Instance.Deactivate();

            FirebaseAnalytics.LogEventTap(
                "gummi",
                "game",
                "menu",
                new FirebaseAnalytics.Parameter("package_id", Model.Manager.Instance.SelectedPackage.Id),
                new FirebaseAnalytics.Parameter("stage_id", UnityModule.Singleton<Manager.Game>.Instance.Stage.Wave)
            );

            Pump();
        }

        public void OnEndPump()
        {
            // Root resolves to the result scene's Root in this namespace, which leaves through the
            // loading screen.
            Root.Instance.ShowPackageScene();
        }
    }
}
