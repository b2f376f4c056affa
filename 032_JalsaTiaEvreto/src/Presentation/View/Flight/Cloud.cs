/*
 * Drives one cloud on the flight screen. Once the model is injected and Start runs, the cloud
 * picks a random height, slides 3600 units to the right and destroys itself when the slide
 * finishes. Each accepted tap logs an analytics event, plays the model's sound and advances a pump
 * animation whose step is kept in CurrentState.
 */
using AccessorUtility;
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Utility;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Evreto.Presentation.View.Flight
{
    /// <summary>
    /// 雲のView.
    /// </summary>
    public class Cloud : UIBehaviour, IInjectableView<ICloudModel>, AccessorUtility.IAnimatorAccessor
    {
        /// <summary>
        /// 雲のModelのプロパティ.
        /// </summary>
        private ICloudModel CloudModel
        {
            get;
            set;
        }

        /// <summary>
        /// 雲の状態のプロパティ.
        /// </summary>
        private State CurrentState
        {
            get;
            set;
        }

        /// <summary>
        /// 自分のRectTransformのプロパティ.
        /// </summary>
        private RectTransform RectTransform
        {
            get;
            set;
        }

        /// <summary>
        /// AudioSourceのプロパティ.
        /// </summary>
        private AudioSource AudioSource
        {
            get;
            set;
        }

        /// <summary>
        /// CloudModelをInjectする.
        /// </summary>
        /// <param name="model">ICloudModel</param>
        public void Inject(ICloudModel model)
        {
            this.CloudModel = model;
        }

        /// <summary>
        /// 描画早々の処理.
        /// </summary>
        protected override void Start()
        {
            base.Start();

            // Both components are cached here, so the positioning, movement and sound methods can
            // only run after this point.
            RectTransform = GetComponent<RectTransform>();
            AudioSource = GetComponent<AudioSource>();

            InitializePositionY();
            Move();
            StartObservingPointerDown();
        }

        /// <summary>
        /// 高さを初期化する.
        /// </summary>
        private void InitializePositionY()
        {
            // Keeps the prefab's x and picks a y between -100 and 700, so clouds spawned close
            // together still appear at different heights.
            RectTransform.anchoredPosition = new Vector2(RectTransform.anchoredPosition.x, UnityEngine.Random.Range(-100f, 700f));
        }

        /// <summary>
        /// 移動処理を行う.
        /// </summary>
        private void Move()
        {
            // Tweens x from its start value to 3600 further right, with 6 as the Tween helper's
            // duration argument. y is re-read on each step so the random height is kept, and
            // completion destroys the whole GameObject.
            RectTransform.anchoredPosition.x.Tween(RectTransform.anchoredPosition.x + 3600f, 6)
                .Subscribe(x => RectTransform.anchoredPosition = new Vector2(x, RectTransform.anchoredPosition.y),
                () => Destroy(gameObject))
                .AddTo(this);
        }

        /// <summary>
        /// 雲が押されたイベントを監視する.
        /// </summary>
        private void StartObservingPointerDown()
        {
            // A tap arriving within 0.25 seconds of an accepted tap is dropped, along with its
            // analytics event and sound.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(0.25))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "cloud");

                    PlaySE();

                    switch (CurrentState)
                    {
                        case State.Default:
                            this.Animator().SetTrigger("Pump1");
                            CurrentState++;
                            break;
                        case State.Pump1:
                            this.Animator().SetTrigger("Pump2");
                            CurrentState++;
                            break;
                        // From Pump2 on, every tap refires Pump3 without advancing, so the state
                        // stays at Pump2 and taps go Pump1, Pump2, Pump3, Pump3 and so on.
                        case State.Pump2:
                            this.Animator().SetTrigger("Pump3");
                            break;
                    }
                })
                .AddTo(this);
        }

        /// <summary>
        /// データモデルからSEを再生する.
        /// </summary>
        private void PlaySE()
        {
            // The clip is reassigned and played on each tap, so a tap during playback starts the
            // model's clip again.
            AudioSource.clip = CloudModel.SE;
            AudioSource.Play();
        }

        /// <summary>
        /// 雲の状態
        /// </summary>
        private enum State
        {
            /// <summary>雲の初期状態.</summary>
            Default,
            /// <summary>一回目にポンプを強く踏み込んだ状態.</summary>
            Pump1,
            /// <summary>二回目にポンプを強くふみ込んだ状態.</summary>
            Pump2,
            /// <summary>三回目にポンプを強くふみ込んだ状態.</summary>
            Pump3,
        }
    }
}
