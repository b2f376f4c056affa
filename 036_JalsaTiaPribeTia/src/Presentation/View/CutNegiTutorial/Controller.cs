/*
 * Runs the tutorial scene. On start it turns off multi-touch, activates the shared event
 * activator, logs a show event and plays the Show timeline. When the Hide timeline stops, it
 * unloads the scene. The Hide subscription is set up before Show starts playing.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.PribeTia.Presentation.Presenter;
using JalsaTia.PribeTia.Utilty;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityModule;

namespace JalsaTia.PribeTia.Presentation.View.CutNegiTutorial
{
    /// <summary>
    /// チュートリアルビューのコントローラー
    /// </summary>
    public class Controller : Controller<Controller, CutNegiTutorialPresenter, CutNegiTutorialPresenter.Factory>
    {
        // NOTE: オーバーライド時はbase.OnStart()を先頭で呼ぶ

        #region System Methods
        protected override void OnStart()
        {
            base.OnStart();

            //   マルチタッチを無効化
            Input.multiTouchEnabled = false;
            
            Singleton<EventActivator>.Instance.Activate();
            
            FirebaseAnalytics<PribeTia.Utilty.FirebaseAnalytics>.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);
            
            this.GetPresenter().GetPlayableDirector(TimelineName.CutNegiTutorial.Hide)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    // Unloading waits for the Hide timeline to finish, so that timeline plays out
                    // before the scene goes away.
                    this.GetPresenter().UnloadScene();
                })
                .AddTo(this);

            //   再生
            this.GetPresenter().GetPlayableDirector(TimelineName.CutNegiTutorial.Show).Play();
        }
        #endregion
    }
}
