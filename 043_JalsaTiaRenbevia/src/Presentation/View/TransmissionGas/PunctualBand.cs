/*
 * Adds this scene's start and finish cues to the shared punctual band. It shows the start once the
 * tutorial unloads, and on max gauge it plays the OnReachMaxGauge timeline, showing the finish
 * only when that timeline stops.
 */
namespace JalsaTia.Renbevia.Presentation.View.TransmissionGas
{
    using CAFU.Timeline.Presentation.Presenter;
    using JalsaTia.Common.PunctualBand.Presentation.Presenter;
    using JalsaTia.Renbevia.Application.Enumerates;
    using static JalsaTia.Renbevia.Data.Entity.TimelineEntity;
    using JalsaTia.Renbevia.Presentation.Presenter;
    using UniRx;
    using UniRx.Triggers;

    public class PunctualBand : JalsaTia.Common.PunctualBand.Presentation.View.PunctualBand.PunctualBand
    {
        protected override void Start()
        {
            // The base Start runs first so its own setup is done before these subscriptions are
            // added.
            base.Start();

            this.GetPresenter()
                .OnUnLoadTutorialAsObsevable()
                .Subscribe(_ => 
                {
                    this.ShowStart();
                })
                .AddTo(this);

            this.GetPresenter()
                .OnReachMaxGaugeAsObservable()
                .Subscribe(_ => 
                {
                    this.GetPresenter().GetPlayableDirector(TimelineName.TransmissionGas.OnReachMaxGauge).Play();
                })
                .AddTo(this);

            this.GetPresenter()
                .GetPlayableDirector(TimelineName.TransmissionGas.OnReachMaxGauge)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => 
                {
                    this.ShowFinish();
                })
                .AddTo(this);
        }

        /// <summary>
        /// Gives the base class the shared scene presenter through the GetPresenter extension.
        /// </summary>
        protected override IPunctualBandPresenter ResolvePresenter()
        {
            return this.GetPresenter();
        }
    }
}
