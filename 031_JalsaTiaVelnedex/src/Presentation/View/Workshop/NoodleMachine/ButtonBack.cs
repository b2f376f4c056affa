/*
 * Enables the noodle machine scene's back button once the presenter reports the stage is cleared.
 * It then registers with EventActivator, activates it, and starts two separate watchers: a pointer
 * press and the Escape key. Each watcher logs its own analytics event and then calls
 * TransitionToTitle.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using JalsaTia.Common.Button;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Velnedex.Presentation.Presenter.Workshop;
using UnityModule;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Common.Projects;
using JalsaTia.Common.Projects.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Velnedex.Utility;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.NoodleMachine
{
	public class ButtonBack : UIBehaviour, IButtonView, CAFU.Core.Presentation.View.IView
	{
	    // NOTE: ステージ成功イベントを受け取ったときに RegisterEventActivationHandler を呼ぶ

		//-------------
		// MonoBehaviour
		//-------------
		protected override void Start()
		{
			base.Start();

            this.GetPresenter().NoodleMachineClearAsObservable()
				.Subscribe(_ =>
				{
                    this.RegisterEventActivationHandler();
                    Singleton<EventActivator>.Instance.Activate();

                    StartObservingPointerDown();
                    StartObservingKeyDown();
				})
				.AddTo(this);
		}

        void StartObservingPointerDown()
        {
            // Take(1) on the press stream and on TapAsObservable limits this path to a single
            // TransitionToTitle call, however many times the button is pressed.
            this.OnPointerDownAsObservable()
                .Take(1)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    // トラッキング
                    FirebaseAnalytics.Instance.LogEventBack(this.GetPresenter().AnalyticsSceneName);

                    this.GetPresenter().TransitionToTitle();
                })
                .AddTo(this);
        }

        void StartObservingKeyDown()
        {
            // On Android the hardware back key arrives as KeyCode.Escape, which is why this path
            // is tagged "back_android". Like the pointer path, it fires at most once.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Take(1)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    // トラッキング
                    FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "back_android");

                    this.GetPresenter().TransitionToTitle();
                })
                .AddTo(this);
        }
    }
}
