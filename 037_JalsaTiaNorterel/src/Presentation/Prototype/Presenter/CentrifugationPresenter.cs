/*
 * Presenter for the centrifugation prototype; it combines a timer, a rotator and a point store,
 * and turns the rotation total into a saved score when the timer finishes. Start begins a 30f
 * timer and subscribes to its finished notification. On finish, the total rotation count is set as
 * the point value and saved. Stop, Pause and Resume forward to the timer, and Stop also disposes
 * the finish subscription. The factory supplies every use case before Start can use them.
 */
using System;
using UniRx;
using CAFU.Core.Presentation.Presenter;
using CAFU.Timer.Presentation.Presenter;
using CAFU.Rotator.Presentation.Presenter;
using CAFU.ResumePause.Presentation.Presenter;
using CAFU.Timer.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Domain.Service;
using CAFU.Point.Presentation.Presenter;
using CAFU.Point.Domain.UseCase;
using CAFU.Point.Domain.Service;
using JalsaTia.Norterel.Application;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.Service;
using CAFU.Rotator.Domain.UseCase;
using CAFU.Rotator.Domain.Service;

namespace JalsaTia.Norterel.Presentation.Prototype.Presenter
{
    public class CentrifugationPresenter : ITimerPresenter, IRotatorPresenter, IResumePausePresenter, IPointPresenter, IButtonTransitionPresenter
    {
        // ButtonTransitionPresenter
        public TransitionUseCase TransitionUseCase { get; private set; }

        // TimerPresenter
        public ITimerUseCase TimerUseCase { get; private set; }

        // RotatorPresenter
        public IRotatorUseCase RotatorUseCase { get; private set; }

        // PointPresenter
        public IPointUseCase PointUseCase { get; private set; }

        /// <summary>
        /// Reads through the IsPlayingTimer extension, while IsPlayingAsObservable goes to the use
        /// case directly; both depend on TimerUseCase.
        /// </summary>
        public bool IsPlaying
        {
            get { return this.IsPlayingTimer(); }
        }

        public IObservable<bool> IsPlayingAsObservable
        {
            get { return TimerUseCase.IsPlayingAsObservable; }
        }

        /// <summary>
        /// Holds the timer-finished subscription from Start so Stop can release it; it is null
        /// until Start runs.
        /// </summary>
        IDisposable Disposable { get; set; }

        public void Start()
        {
            this.StartTimer(30f);
            Disposable = this.GetTimerFinishedObservable().Subscribe(_ => {
                int count = this.GetTotalRotationCount();
                this.SetPoint(count);
                this.SavePoint();
            });
        }

        public void Stop()
        {
            this.StopTimer();
            // Covers Stop being called before Start, when no subscription exists. After disposal,
            // a later finish notification no longer sets or saves the score.
            if (Disposable == null) return;
            Disposable.Dispose();
        }

        public void Resume()
        {
            this.ResumeTimer();
        }

        public void Pause()
        {
            this.PauseTimer();
        }

        public new class Factory : DefaultPresenterFactory<CentrifugationPresenter>
        {
            protected override void Initialize(CentrifugationPresenter instance)
            {
                base.Initialize(instance);

                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.TimerUseCase = new TimerUseCase.Factory().Create();
                instance.RotatorUseCase = new RotatorUseCase.Factory().Create(true);
                // Scores are stored under the "Centrifugation" key inside
                // Constants.KeyValueSavePath.
                instance.PointUseCase = new PointUseCase.Factory().Create(Constants.KeyValueSavePath, "Centrifugation");
            }
        }
    }
}
