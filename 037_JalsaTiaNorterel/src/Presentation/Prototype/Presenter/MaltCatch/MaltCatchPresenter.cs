/*
 * Presenter for the malt catch prototype; a 30f timer runs alongside a model flow that emits
 * MaltModel values, and a point store holds the result. Start loads the flow before starting the
 * timer and then the flow, and Stop halts both. Pause and Resume forward to the timer and flow and
 * also set Unity's Time.timeScale, which freezes or restores every time-scaled update in the
 * scene. Points are written only when Save is called, under the "MaltResult" key.
 */
using System;
using UniRx;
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

namespace JalsaTia.Norterel.Presentation.Prototype.Presenter.MaltCatch
{
    public class MaltCatchPresenter : ITimerPresenter, IModelFlowPresenter<MaltModel>, IPointPresenter, IResumePausePresenter, IButtonTransitionPresenter
    {
        // ButtonTransitionPresenter
        public TransitionUseCase TransitionUseCase { get; private set; }

        // TimerPresenter
        public ITimerUseCase TimerUseCase { get; private set; }

        // ModelFlowPresenter
        public IModelFlowUseCase<MaltModel> ModelFlowUseCase { get; private set; }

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
            // The flow is loaded before StartFlow runs, and the timer starts between the two
            // calls.
            this.LoadFlow();
            this.StartTimer(30f);
            this.StartFlow();
        }

        public void Stop()
        {
            this.StopTimer();
            this.StopFlow();
        }

        /// <summary>
        /// Kept separate from Stop, so the caller decides when a round's points are persisted.
        /// </summary>
        public void Save()
        {
            this.SavePoint();
        }

        public void Resume()
        {
            this.ResumeTimer();
            this.ResumeFlow();
            // Sets timeScale to exactly 1, whatever value it had before Pause.
            Time.timeScale = 1;
        }

        public void Pause()
        {
            this.PauseTimer();
            this.PauseFlow();
            // A timeScale of 0 makes Time.deltaTime zero and halts physics, so scaled movement in
            // the scene stops while paused.
            Time.timeScale = 0;
        }

        // Factory
        public new class Factory : DefaultPresenterFactory<MaltCatchPresenter>
        {
            protected override void Initialize(MaltCatchPresenter instance)
            {
                base.Initialize(instance);

                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.TimerUseCase = new TimerUseCase.Factory().Create();
                // Built from the MaltEntity, MaltEntityList and MaltTranslator type arguments,
                // while the presenter sees only IModelFlowUseCase<MaltModel>.
                instance.ModelFlowUseCase = new ModelFlowUseCase<MaltModel, MaltEntity, MaltEntityList, MaltTranslator>.Factory().Create();
                instance.PointUseCase = new PointUseCase.Factory().Create(Constants.KeyValueSavePath, "MaltResult");
            }
        }
    }
}
