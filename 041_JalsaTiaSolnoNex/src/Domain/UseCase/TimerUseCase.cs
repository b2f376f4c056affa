/*
 * Measures elapsed play time by adding each frame's delta time to a model value while a per-frame
 * subscription is active, and maps the model's seconds value to star ratings through an optional
 * regulation map. Start resets and begins counting, and Pause stops counting without resetting.
 * Resume continues from the kept value, and Stop ends counting and resets to zero.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Domain.Model;
using UniRx;
using UnityEngine;

namespace JalsaTia.SolnoNex.Domain.UseCase
{
    public class TimerUseCase : IUseCase
    {
        public TimerUseCase()
        {
        }

        private TimerModel TimerModel { get; set; }
        private IDisposable TimerSubscribed { get; set; }
        private Dictionary<int, StarType> RegulationMap { get; set; }

        public void SetRegulationMap(Dictionary<int, StarType> regulationMap)
        {
            RegulationMap = regulationMap;
        }

        public void Start()
        {
            TimerModel.Timer.Value = 0;
            // A star is set only when a map has been supplied and contains the current second. For
            // example, with a map of 10 to some star, Star changes when Seconds reaches 10 and
            // stays there until another listed second is reached.
            TimerModel.Seconds.Where(x => RegulationMap != null && RegulationMap.ContainsKey(x)).Subscribe(x =>
            {
                TimerModel.Star.Value = RegulationMap[x];
            });
            SubscribeTime();
        }

        public void Stop()
        {
            TimerSubscribed?.Dispose();
            TimerModel.Timer.Value = 0;
        }

        public void Pause()
        {
            TimerSubscribed?.Dispose();
        }

        public void Resume()
        {
            SubscribeTime();
        }

        public int GetSeconds() => TimerModel.Seconds.Value;

        public IObservable<int> OnSecondProgressAsObservable()
        {
            return TimerModel.Seconds.AsObservable();
        }

        public IObservable<StarType> OnChangeStarAsObservable()
        {
            return TimerModel.Star.AsObservable();
        }

        #region Private Methods

        private void SubscribeTime()
        {
            // Uses Unity's per-frame delta time, so counting follows scaled game time and happens
            // only while this subscription lives.
            TimerSubscribed = Observable.EveryUpdate().Subscribe(_ => { TimerModel.Timer.Value += Time.deltaTime; });
        }

        #endregion Private Methods

        public class Factory : DefaultUseCaseFactory<TimerUseCase>
        {
            protected override void Initialize(TimerUseCase instance)
            {
                base.Initialize(instance);
                instance.TimerModel = new DefaultModelFactory<TimerModel>().Create();
            }
        }
    }
}
