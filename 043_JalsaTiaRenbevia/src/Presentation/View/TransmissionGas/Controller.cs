/*
 * Drives one mini-game scene from the end of the opening through gauge milestones to the move to
 * the result scene. Every view here reaches the same presenter through ViewExtension.GetPresenter,
 * which reads Controller.Instance, so the controller must exist before those views run their Start
 * subscriptions. Control runs in this order: the presenter starts, taps raise the gauge, reaching
 * max gauge calls Finish, the end of finishing plays the Finish timeline, and the stop of that
 * timeline triggers the scene transition.
 */
namespace JalsaTia.Renbevia.Presentation.View.TransmissionGas
{
    using CAFU.Core.Presentation.View;
    using CAFU.Music.Presentation.Presenter;
    using CAFU.Timeline.Presentation.Presenter;
    using JalsaTia.Common.PunctualBand.Presentation.Presenter;
    using JalsaTia.Renbevia.Application.Enumerates;
    using static JalsaTia.Renbevia.Data.Entity.TimelineEntity;
    using JalsaTia.Renbevia.Domain.Model;
    using JalsaTia.Renbevia.Presentation.Presenter;
    using UniRx;
    using UniRx.Triggers;
    using UnityEngine;

    public class Controller : Controller<Controller, TransmissionGasPresenter, TransmissionGasPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            UnityModule.Singleton<UnityModule.EventActivator>.Instance.Activate();

            // Allows several simultaneous touches, so both mash buttons can be tapped together.
            Input.multiTouchEnabled = true;

            // Play and the arrow-key taps begin only after the presenter signals that the opening
            // has ended, not at scene start.
            this.GetPresenter()
                .OnEndStartAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter().Start();

                    this.KeyDebug();
                })
                .AddTo(this);

            this.GetPresenter()
                .OnReachMaxGaugeAsObservable()
                .Subscribe(_ => { this.GetPresenter().Finish(); })
                .AddTo(this);

            this.GetPresenter()
                .OnEndFinishAsObservable()
                .Subscribe(_ => { this.GetPresenter().GetPlayableDirector(TimelineName.TransmissionGas.Finish).Play(); })
                .AddTo(this);

            this.GetPresenter()
                .GetPlayableDirector(TimelineName.TransmissionGas.Finish)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => { this.GetPresenter().TransitionToResultScene(); })
                .AddTo(this);

            this.GetPresenter()
                .Tutorial();

            this.GetPresenter()
                .PlayMusic(MusicName.TransmissionGas, true, true);

            this.GetPresenter()
                .OnChangeGaugeAsObservable()
                .First((model) => model.CalcGaugeRate() > 0.3f)
                .Subscribe(_ => { this.DoWhenReach30RateGauge(); })
                .AddTo(this);

            this.GetPresenter()
                .OnChangeGaugeAsObservable()
                .First((model) => model.CalcGaugeRate() > 0.6f)
                .Subscribe(_ => { this.DoWhenReach60RateGauge(); })
                .AddTo(this);
        }

        /// <summary>
        /// Maps the Left and Right arrows to the same Tap calls that the two mash buttons make.
        /// </summary>
        private void KeyDebug()
        {
            // 左キー
            this.OnKeyDownAsObservable(KeyCode.LeftArrow)
                .Subscribe(_ => this.GetPresenter().Tap(MashButtonType.Button1))
                .AddTo(this);
            
            // 右キー
            this.OnKeyDownAsObservable(KeyCode.RightArrow)
                .Subscribe(_ => this.GetPresenter().Tap(MashButtonType.Button2))
                .AddTo(this);

        }

        private void DoWhenReach30RateGauge()
        {
            this.GetPresenter()
                .GetPlayableDirector(TimelineName.TransmissionGas.OnReach30RateGauge)
                .Play();
        }

        private void DoWhenReach60RateGauge()
        {
            this.GetPresenter()
                .GetPlayableDirector(TimelineName.TransmissionGas.OnReach60RateGauge)
                .Play();
        }
    }

    public static class ViewExtension
    {
        /// <summary>
        /// Ignores the view argument and returns the single controller's presenter.
        /// </summary>
        public static TransmissionGasPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
