/*
 * Counts elapsed seconds in a float timer model by adding Time.deltaTime each frame through a
 * UniRx EveryUpdate subscription. Start opens that subscription and Pause disposes it, setting the
 * pause flag. Resume clears the flag and opens a fresh subscription. Clear disposes the
 * subscription, sets the timer to zero and clears the flag.
 */
using System;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Brinenex.Domain.Model;
using UniRx;
using UnityEngine;

namespace JalsaTia.Brinenex.Domain.UseCase
{
    public class TimerUseCase : ISingletonUseCase
    {
        public class Factory : DefaultUseCaseFactory<TimerUseCase>
        {
            protected override void Initialize(TimerUseCase instance)
            {
                base.Initialize(instance);

                instance.TimerModel = new DefaultModelFactory<TimerModel>().Create();
            }
        }

        private bool IsPause { get; set; }
        private TimerModel TimerModel { get; set; }
        private IDisposable SubscribedTimer { get; set; }
        
        public void Start()
        {
            SubscribedTimer = Observable.EveryUpdate().Subscribe(_ =>
            {
                // deltaTime is the number of seconds since the previous frame, so at 60 frames per
                // second about 0.0167 is added each frame.
                TimerModel.Timer.Value += Time.deltaTime;
            });
        }
        
        public void Clear()
        {
            // The null-conditional covers Clear or Pause being called before any Start.
            SubscribedTimer?.Dispose();
            TimerModel.Timer.Value = 0;
            IsPause = false;
        }
        
        public void Pause()
        {
            SubscribedTimer?.Dispose();
            IsPause = true;
        }

        public void Resume()
        {
            IsPause = false;
            Start();
        }

        public bool GetPauseState()
        {
            return IsPause;
        }
        
        public IObservable<float> OnChangeTimerAsObservable()
        {
            return TimerModel.Timer.AsObservable();
        }

        public IObservable<float> OnTimerOverAsObservable()
        {
            // The comparison is strict, so a value of exactly 60 does not emit. Once past 60, this
            // emits on every frame that the timer value changes.
            return OnChangeTimerAsObservable().Where(x => x > 60);
        }

        public float GetTimerValue()
        {
            return TimerModel.Timer.Value;
        }
    }
}
