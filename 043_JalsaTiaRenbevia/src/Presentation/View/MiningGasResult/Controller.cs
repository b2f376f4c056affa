/*
 * Moves on to the next scene when the MoveGas timeline's behaviour stops. On start the controller
 * asks its presenter for that director and subscribes to its behaviour-stop stream.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using MiningGasResultTimelineName = JalsaTia.Renbevia.Application.Enumerates.TimelineName.MiningGasResult;
using MiningGasResultTimelineEntity = JalsaTia.Renbevia.Data.Entity.TimelineEntity.MiningGasResult;
using JalsaTia.Renbevia.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Renbevia.Presentation.View.MiningGasResult
{
    public class Controller : Controller<Controller, MiningGasResultPresenter, MiningGasResultPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            // Each value from the stop stream calls TransitionToNextScene on the presenter, which
            // is fetched again at that moment.
            this.GetPresenter()
                .GetPlayableDirector<MiningGasResultTimelineName, MiningGasResultTimelineEntity>(MiningGasResultTimelineName.MoveGas)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => 
                {
                    this.GetPresenter().TransitionToNextScene();
                });
        }
    }
}
