/*
 * Runs a per-frame stopwatch on Unity's Time.time, capped at a maximum count time that is read
 * from a repository entity. StartStopWatch records the start time and subscribes to every frame
 * update, writing the clamped elapsed time into a reactive property. A one-shot watcher waits for
 * the first value that reaches the cap; it then emits the cap through
 * OnReachMaxCountTimeAsObservable and stops the per-frame updates. Pause drops the update
 * subscription, and Resume rebuilds it from the elapsed value already reached. The factory calls
 * Initialize, which loads the entity and creates the max-time subject, both of which the other
 * methods rely on.
 */
using System;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Renbevia.Data.Entity;
using UniRx;
using UnityEngine;

namespace JalsaTia.Renbevia.Domain.UseCase
{
    public class MashButtonStopWacthUseCase : IMashButtonStopWacthUseCase
    {
        public class Factory : DefaultUseCaseFactory<MashButtonStopWacthUseCase>
        {
            protected override void Initialize(MashButtonStopWacthUseCase instance)
            {
                base.Initialize(instance);

                instance.MashButtonStopWacthRepository = new GenericRepository<CountTimeEntity, CAFU.Generics.Data.DataStore.GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.Initialize();
            }
        }

        private ReactiveProperty<float> TimeRound { get; } = new ReactiveProperty<float>();
        public IObservable<float> OnRoundedTimeChangedAsObservable => TimeRound.AsObservable();
        private IDisposable RoundedTimeDisposable { get; set; }
        private IDisposable MaxCountTimeDisposable { get; set; }

        private IGenericRepository<CountTimeEntity> MashButtonStopWacthRepository { get; set; }
        private ICountTimeEntity CountTimeEntity { get; set; }

        private Subject<float> MaxCountTimeSubject { get; set; }
        public IObservable<float> OnReachMaxCountTimeAsObservable => MaxCountTimeSubject.AsObservable();

        private float TimeStart { get; set; }

        public void StartStopWatch()
        {
            TimeStart = Time.time;
            TimeRound.Value = 0f;
            RoundedTimeDisposable = Observable
                .EveryUpdate()
                .Subscribe(_ =>
                {
                    // Math.Min holds the value at the cap. For example, with MaxCountTime 10, an
                    // elapsed time of 12 s still stores 10, which is what lets the >= test in the
                    // First below match.
                    TimeRound.Value = Math.Min(Time.time - TimeStart, CountTimeEntity.MaxCountTime);
                });
            // Any earlier max-time watcher is disposed, so calling StartStopWatch again leaves a
            // single watcher. First also ends its subscription after its one match.
            MaxCountTimeDisposable?.Dispose();
            MaxCountTimeDisposable = OnRoundedTimeChangedAsObservable
            .First(time => time >= CountTimeEntity.MaxCountTime)
            .Subscribe(_ =>
            {
                MaxCountTimeSubject.OnNext(CountTimeEntity.MaxCountTime);
                StopStopWatch();
            });
        }

        public void StopStopWatch()
        {
            RoundedTimeDisposable?.Dispose();
            RoundedTimeDisposable = null;
        }

        public float GetRoundedTime()
        {
            return RoundedTime(TimeRound.Value);
        }

        private float RoundedTime(float time)
        {
            // Rounds to three decimal places, with midpoints rounded away from zero; for example,
            // 3.14159 becomes 3.142. Only GetRoundedTime applies this rounding; the stored
            // TimeRound and the stream keep the full value.
            return (float)Math.Round(time, 3, MidpointRounding.AwayFromZero);
        }

        private void Initialize()
        {
            CountTimeEntity = MashButtonStopWacthRepository.GetEntity();
            MaxCountTimeSubject = new Subject<float>(); 
        }

        public float GetMaxTime()
        {
            return CountTimeEntity.MaxCountTime;
        }

        public float RateTime()
        {
            // Gives the fraction of the cap that has elapsed. Because TimeRound is clamped to
            // MaxCountTime and never negative, the result stays between 0 and 1 while MaxCountTime
            // is positive.
            return TimeRound.Value / GetMaxTime();

        }

        public void Pause()
        {
            // The subscription is disposed but the field keeps its reference. TimeRound keeps the
            // last elapsed value, which Resume needs.
            RoundedTimeDisposable?.Dispose();
        }

        public void Resume()
        {
            // Moving TimeStart back by the elapsed time lets counting continue where it stopped.
            // For example, if the watch was paused at 4 s and is resumed at Time.time 20,
            // TimeStart becomes 16 and the next frame reads about 4 s.
            TimeStart = Time.time - TimeRound.Value;
            RoundedTimeDisposable = Observable
                .EveryUpdate()
                .Subscribe(_ =>
                {
                    TimeRound.Value = Math.Min(Time.time - TimeStart, CountTimeEntity.MaxCountTime);
                });
        }

        public void Resset()
        {
            // Does not touch the running subscription, which reads TimeStart on every update.
            TimeStart = Time.time;
            // RateTime returns 0 until the next frame writes a new elapsed value.
            TimeRound.Value = 0f;
        }
    }
}
