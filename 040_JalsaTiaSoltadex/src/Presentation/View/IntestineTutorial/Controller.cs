/*
 * Runs the intestine tutorial scene. It turns input events on, loads the presenter, and watches
 * two timelines. The end of the "Show" timeline pushes a value into the presenter's tutorial-end
 * subject, and the end of the "Hide" timeline closes the tutorial scene. The presenter is started
 * only after both subscriptions are attached.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Data.Entity;
using JalsaTia.Soltadex.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Soltadex.Presentation.View.IntestineTutorial
{
    public class Controller : Controller<Controller, IntestineTutorialPresenter, IntestineTutorialPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            Input.multiTouchEnabled = false;

            // Unlike the game controller, which waits for the stopwatch start, this one turns
            // events on at once.
            EventActivator.Instance.Activate();
            var presenter = this.GetPresenter<IntestineTutorialPresenter>();
            presenter.Load();

            presenter.GetPlayableDirector<TimelineName.IntestineTutorial, TimelineEntity.IntestineTutorial>(TimelineName.IntestineTutorial.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                    {
                        presenter.OnEndTutorialAsObservable.OnNext(Unit.Default);
                    })
                .AddTo(this);

            presenter.GetPlayableDirector<TimelineName.IntestineTutorial, TimelineEntity.IntestineTutorial>(TimelineName.IntestineTutorial.Hide)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                    {
                        presenter.CloseTutorial(SceneName.Intestine_Tutorial);
                    })
                .AddTo(this);

            presenter.Start();
        }
    }
}
