/*
 * Presenter for the soybean screening prototype, shaped like the malt catch one: a 30f timer, a
 * model flow of SoybeanModel values and a point store under the "SoybeanScreeningResult" key.
 * Start loads the flow, starts the timer, starts the flow and then resets the points, so each
 * round begins from a cleared score. Stop halts the timer and the flow. Pause and Resume also set
 * Time.timeScale to 0 and 1 around the timer and flow calls. The factory creates every use case,
 * including a routing one, after base initialization.
 */
using System;
using UniRx;
using CAFU.Routing.Domain.UseCase;
using CAFU.Core.Presentation.Presenter;
using CAFU.Timer.Presentation.Presenter;
using CAFU.Flow.Presentation.Presenter;
using CAFU.ResumePause.Presentation.Presenter;
using CAFU.Timer.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Norterel.Domain.Model;
using JalsaTia.Norterel.Data.Entity;
using JalsaTia.Norterel.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Domain.Service;
using CAFU.Flow.Domain.UseCase;
using CAFU.Flow.Domain.Service;
using CAFU.Point.Presentation.Presenter;
using CAFU.Point.Domain.UseCase;
using CAFU.Point.Domain.Service;
using UnityEngine;
using JalsaTia.Norterel.Application;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.Service;

namespace JalsaTia.Norterel.Presentation.Prototype.Presenter.SoybeanScreening
{
    public class SoybeanScreeningPresenter : ITimerPresenter, IModelFlowPresenter<SoybeanModel>, IPointPresenter, IResumePausePresenter, IButtonTransitionPresenter
    {
        // RoutingPresenter
        IRoutingUseCase RoutingUseCase { get; set; }

        // ButtonTransitionPresenter
        public TransitionUseCase TransitionUseCase { get; private set; }

        // TimerPresenter
        public ITimerUseCase TimerUseCase { get; private set; }

        // ModelFlowPresenter
        public IModelFlowUseCase<SoybeanModel> ModelFlowUseCase { get; private set; }

        // PointPresenter
        public IPointUseCase PointUseCase { get; private set; }

        public bool IsPlaying
        {
            get { return TimerUseCase.IsPlaying; }
        }

        public IObservable<bool> IsPlayingAsObservable
        {
            get { return TimerUseCase.IsPlayingAsObservable; }
        }

        public void Start()
        {
            this.LoadFlow();
            this.StartTimer(30f);
            this.StartFlow();

            // Runs after the timer and flow have started, clearing any score left from an earlier
            // round before this round adds points.
            this.ResetPoint();
        }

        /// <summary>
        /// Unlike Start, Stop leaves the points untouched; this presenter has no Save method, so no
        /// save is made through it.
        /// </summary>
        public void Stop()
        {
            this.StopTimer();
            this.StopFlow();
        }

        public void Resume()
        {
            this.ResumeTimer();
            this.ResumeFlow();
            // Restores timeScale to exactly 1 after the timer and flow resume, whatever value it
            // had before Pause.
            Time.timeScale = 1;
        }

        public void Pause()
        {
            this.PauseTimer();
            this.PauseFlow();
            // A timeScale of 0 stops scaled time and physics in the whole scene until Resume sets
            // it back.
            Time.timeScale = 0;
        }

        // Factory
        public new class Factory : DefaultPresenterFactory<SoybeanScreeningPresenter>
        {
            protected override void Initialize(SoybeanScreeningPresenter instance)
            {
                base.Initialize(instance);

                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimerUseCase = new TimerUseCase.Factory().Create();
                // Typed with the soybean entity, entity list and translator, while the presenter
                // sees only IModelFlowUseCase<SoybeanModel>.
                instance.ModelFlowUseCase = new ModelFlowUseCase<SoybeanModel, SoybeanEntity, SoybeanEntityList, SoybeanTranslator>.Factory().Create();
                instance.PointUseCase = new PointUseCase.Factory().Create(Constants.KeyValueSavePath, "SoybeanScreeningResult");
            }
        }
    }
}
