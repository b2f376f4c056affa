/*
 * Runs the in-game clock and a run/pause state. Start subscribes to the per-frame update stream
 * and adds each frame's delta time to the timer model. Pause and Dispose cancel that subscription;
 * Clear also zeroes the timer and resets the state, and Resume resets the state and subscribes
 * again. The timer observable also feeds a one-shot start signal and a signal for each value above
 * 60 seconds.
 */
using System;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Domain.Model;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Domain.Model;
using UniRx;
using UnityEngine;

namespace JalsaTia.Evreto.Domain.UseCase
{
    public class TimerUseCase
        : ITimerUseCase
    {
        private TimerModel TimerModel { get; set; }
        private IDisposable SubscribedTimer { get; set; }
        
        private GenericStateModel<GameStateType> GameStateModel { get; set; }

        public void Start()
        {
            // Time.deltaTime is the seconds since the last frame, so the timer counts seconds: 60
            // frames of about 0.0167 s add about 1.0.
            SubscribedTimer = Observable.EveryUpdate().Subscribe(_ => TimerModel.Timer.Value += Time.deltaTime);
        }

        public void Clear()
        {
            // The null-conditional lets Clear run before Start has ever created a subscription.
            SubscribedTimer?.Dispose();
            TimerModel.Timer.Value = 0;
            GameStateModel.Reset();
        }

        public void Pause()
        {
            SubscribedTimer?.Dispose();
            // Only accumulation stops; the timer value is kept, so Resume continues from it.
            GameStateModel.Change(GameStateType.Pause);
        }

        public void Resume()
        {
            GameStateModel.Reset();
            // Start creates a new EveryUpdate subscription, adding frame time from the paused
            // value onward.
            Start();
        }

        public void Dispose() {
            SubscribedTimer?.Dispose();
        }

        public GameStateType GameState()
        {
            return GameStateModel.GetCurrent();
        }

        public IObservable<GameStateType> OnChangeGameStateAsObservable()
        {
            return GameStateModel.OnChangeAsObservable();
        }
        
        public IObservable<float> OnChangeTimerAsObservable()
        {
            return TimerModel.Timer.AsObservable();
        }
        
        public IObservable<float> OnTimerStartAsObservable()
        {
            // Emits once, on the first timer value above 0, then completes; a timer still at 0
            // emits nothing.
            return OnChangeTimerAsObservable()
                .Where(x => x > 0.0f)
                .Take(1);
        }

        public IObservable<float> OnTimerOverAsObservable()
        {
            // Not limited to one value: every timer update past 60 is emitted, e.g. 60.01, then
            // 60.03, as long as the clock keeps running.
            return OnChangeTimerAsObservable()
                .Where(x => x > 60.0f);
        }

        public float GetTimerValue()
        {
            return TimerModel.Timer.Value;
        }

        public class Factory :
            DefaultUseCaseFactory<TimerUseCase>
        {
            protected override void Initialize(TimerUseCase instance)
            {
                instance.TimerModel = new DefaultModelFactory<TimerModel>().Create();
                // The state model is constructed with Run, which is the state before any Pause.
                instance.GameStateModel = new GenericStateModel<GameStateType>(GameStateType.Run);
            }
        }
    }
}
