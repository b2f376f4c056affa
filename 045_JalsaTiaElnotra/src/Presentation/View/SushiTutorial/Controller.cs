/*
 * Runs the sushi tutorial scene. On start it logs a screen-show analytics event, turns off
 * multi-touch and plays the Tutorial timeline. When the HideScene timeline's graph stops, the
 * presenter unloads the tutorial scene. Views in this namespace reach the presenter through this
 * controller's Instance.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Presentation.Presenter;
using JalsaTia.Elnotra.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace JalsaTia.Elnotra.Presentation.View.SushiTutorial
{
    /// <summary>
    /// チュートリアル画面のコントローラー
    /// </summary>
    public class Controller : Controller<Controller, SushiTutorialPresenter, SushiTutorialPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            FirebaseAnalytics<JalsaTia.Elnotra.Utility.FirebaseAnalytics>.Instance.LogEventShow("sushi_tutorial");

            // Multi-touch is a global Input setting, so it stays off after this scene unloads
            // unless something else sets it again.
            Input.multiTouchEnabled = false;

            this.Presenter.GetPlayableDirector<JalsaTia.Elnotra.Domain.Enumerates.TimelineName.SushiTutorial, TimelineEntity.SushiTutorial>(JalsaTia.Elnotra.Domain.Enumerates.TimelineName.SushiTutorial.Tutorial)
                .Play();

            // This only subscribes and does not play HideScene. The unload therefore waits for
            // that timeline to be played and to stop.
            this.Presenter.GetPlayableDirector<JalsaTia.Elnotra.Domain.Enumerates.TimelineName.SushiTutorial, TimelineEntity.SushiTutorial>(JalsaTia.Elnotra.Domain.Enumerates.TimelineName.SushiTutorial.HideScene)
                .OnGraphStopAsObservable()
                .Subscribe(_ =>
                {
                    this.Presenter.UnLoadSushiTutorialScene();
                });
        }
    }
}
