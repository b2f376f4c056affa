/*
 * Starts the wrap tutorial scene. It logs a "wrap_tutorial" show event, then disables touch input
 * through EventActivator if the tutorial has not been watched and enables it otherwise. Either
 * way, input is enabled again when the Show timeline's behaviour stops. The stop subscription is
 * made before StartTutorial is called.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Presentation.Presenter;
using UnityEngine;
using UnityModule;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Galrodex.Utility;

namespace JalsaTia.Galrodex.Presentation.View.WrapTutorial
{
    public class Controller : Controller<Controller, WrapTutorialPresenter, WrapTutorialPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
            
            FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventShow("wrap_tutorial");
            
            // Watched state is read through the IAdditiveTutorialPresenter interface for the
            // Wrap_Tutorial scene.
            if (!this.GetPresenter<IAdditiveTutorialPresenter>().HasWatchedTutorial(SceneName.Wrap_Tutorial)) {
                // 未視聴ならタイムラインが終わるまでタッチ操作を無効にする
                Singleton<EventActivator>.Instance.Deactivate();
            } else {
                Singleton<EventActivator>.Instance.Activate();
            }

            // 表示のタイムラインが終わったらタッチ操作を有効にする
            this.GetPresenter()
            .GetPlayableDirector(TimelineName.WrapTutorial.Show)
            .OnBehaviourStopAsObservable()
            .Subscribe(_ => {
                // This runs even when input was already active, which leaves it active.
                Singleton<EventActivator>.Instance.Activate();
            }).AddTo(this);

            // チュートリアルを開始する
            this.GetPresenter().StartTutorial();
        }
    }
}
