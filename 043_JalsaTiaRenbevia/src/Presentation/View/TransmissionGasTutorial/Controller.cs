/*
 * Controls the transmission tutorial scene: when its Show timeline stops, the presenter unloads
 * the scene.
 */
using JalsaTia.Renbevia.Application.Enumerates;
using static JalsaTia.Renbevia.Data.Entity.TimelineEntity;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Renbevia.Presentation.Presenter;
using UniRx;
using TransmissionGasTutorialEntity = JalsaTia.Renbevia.Data.Entity.TimelineEntity.TransmissionGasTutorial;

namespace JalsaTia.Renbevia.Presentation.View.TransmissionGasTutorial
{
    public class Controller : Controller<Controller, TransmissionGasTutorialPresenter,
        TransmissionGasTutorialPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
                
            // The stop of the Show timeline is the only trigger for unloading. AddTo ends the
            // subscription when this controller is destroyed.
            this.GetPresenter().GetPlayableDirector<TimelineName.TransmissionGasTutorial, TransmissionGasTutorialEntity>(TimelineName.TransmissionGasTutorial.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter().UnloadScene();
                }).AddTo(this);
        }
    }
}
