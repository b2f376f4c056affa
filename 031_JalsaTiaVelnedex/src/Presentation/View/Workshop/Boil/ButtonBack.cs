/*
 * Gives the boil clear scene's back button a delayed start: nothing reacts until BoilPresenter
 * signals clear. After that, input is activated, and either a pointer press or the Escape key can
 * send the player back to the title. The pointer path logs a back event, and the key path logs a
 * back_android tap. Each subscription accepts one input and one TapAsObservable value, and all are
 * bound to the game object.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Velnedex.Presentation.Presenter.Workshop;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.Boil
{
    /// <summary>製麺クリアシーンの戻るボタンクラス</summary>
    public class ButtonBack : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this
                .GetPresenter()
                .OnClearAsObservable
                .Subscribe(_ =>
                {
                    // Runs on every clear signal, so each emission adds a fresh pair of one-shot
                    // subscriptions.
                    this.RegisterEventActivationHandler(true);
                    Singleton<EventActivator>.Instance.Activate();
                    this.StartObservingPointerDown();
                    this.StartObservingKeyDown();
                })
                .AddTo(gameObject);
        }

        /// <summary>
        /// Take(1) comes before SelectMany, so only the first pointer press after clear is
        /// considered.
        /// </summary>
        private void StartObservingPointerDown()
        {
            this
                .OnPointerDownAsObservable()
                .Take(1)
                .SelectMany(__ =>
                {
                    return this.TapAsObservable(true, true).Take(1);
                })
                .Subscribe(__ =>
                {
                    Utility.FirebaseAnalytics.Instance.LogEventBack(
                        sceneName: this.GetPresenter().AnalyticsSceneName
                    );
                    this.GetPresenter().TransitionToTitle();
                })
                .AddTo(gameObject);
        }

        /// <summary>
        /// Same shape as the pointer path, but it listens for Escape and logs through LogEventTap
        /// with back_android instead of LogEventBack.
        /// </summary>
        private void StartObservingKeyDown()
        {
            this
                .OnKeyDownAsObservable(KeyCode.Escape)
                .Take(1)
                .SelectMany(_ =>
                {
                    return this.TapAsObservable(true, true).Take(1);
                })
                .Subscribe(_ =>
                {
                    Utility.FirebaseAnalytics.Instance.LogEventTap(
                        sceneName: this.GetPresenter().AnalyticsSceneName,
                        item: "back_android"
                    );

                    this.GetPresenter().TransitionToTitle();
                })
                .AddTo(gameObject);
        }
    }
}
