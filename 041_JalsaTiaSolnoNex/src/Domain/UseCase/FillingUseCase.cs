/*
 * Turns a vertical drag into a tilt ratio and drives a filling simulation from it with UniRx
 * streams. Drag deltas accumulate into a distance that is mapped to a tilt ratio from 0 to 1.
 * While the tilt is at least 0.6, particles are flagged as emitted and the filling duration grows
 * every frame. That duration is quantized into filling levels, and each positive level change
 * advances the fill amount. Ending a drag eases the tilt back to 0 and, if the status is Filled,
 * signals a correct stop. An Overflow status restarts the cycle through Rewind. The Factory must
 * assign both models before Initialize subscribes to them.
 */
using System;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Domain.Model;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Domain.Model;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.SolnoNex.Domain.UseCase
{
    public class FillingUseCase : IUseCase
    {
        private IDisposable FillAmountStream { get; set; }

        private IDisposable TiltingReverseStream { get; set; }

        private FillingModel FillingModel { get; set; }

        private TiltModel TiltModel { get; set; }

        private Subject<Unit> OnStopFillingCorrectlySubject { get; set; }

        /// <summary>
        /// Selects the entry in FILLING_DURATION_MAP that sets both the maximum duration and the
        /// size of each filling level.
        /// </summary>
        private SceneName CurrentSceneName { get; set; }

        private ReactiveProperty<bool> ParticleEmitted { get; set; }

        private ReactiveProperty<Vector2> DragDistance { get; set; }

        /// <summary>
        /// Resets the filling state, then re-subscribes the fill-amount counter. Level is set to 0
        /// before subscribing, so the replayed current value is filtered out and the amount is not
        /// bumped on reset.
        /// </summary>
        public void Rewind()
        {
            FillingModel.FillAmount.Value = FillAmount.Empty;
            FillingModel.FillingDuration.Value = 0;
            FillingModel.FillingLevel.Value = 0;
            FillingModel.FillingStatus.Value = FillingStatus.Insufficient;

            FillAmountStream?.Dispose();
            // Each distinct positive FillingLevel value increments FillAmount once. It does not
            // add the level number.
            FillAmountStream = OnFillAmountProceedAsObservable()
                .Subscribe(_ => FillingModel.FillAmount.Value++);
        }

        public void SetCurrentSceneName(SceneName sceneName)
        {
            this.CurrentSceneName = sceneName;
        }

        public float GetMaximumFillingDuration()
        {
            return FillingModel.FILLING_DURATION_MAP[CurrentSceneName];
        }

        public void BeginTilt()
        {
            // A reset to zero maps through the Select in Initialize to a tilt ratio of 0.
            // Disposing the revert tween stops it from overwriting the ratio during the new drag.
            DragDistance.Value = Vector2.zero;
            TiltingReverseStream?.Dispose();
        }

        public void Tilt(PointerEventData pointerEventData)
        {
            // Only the y component affects the tilt. Downward drags push the total below 0, which
            // clamps to a ratio of 0.
            DragDistance.Value += pointerEventData.delta;
        }

        public void EndTilt()
        {
            if (FillingModel.FillingStatus.Value == FillingStatus.Filled)
            {
                OnStopFillingCorrectlySubject.OnNext(Unit.Default);
            }

            // The tween writes TiltRatio directly and leaves DragDistance unchanged, so BeginTilt
            // must reset the distance.
            TiltingReverseStream = ObservableTween
                .Tween(TiltModel.TiltRatio.Value, 0f, FillingModel.TILT_DURATION_REVERT, ObservableTween.EaseType.OutSinusoidal)
                .Subscribe(x => TiltModel.TiltRatio.Value = x);
        }

        public IObservable<float> OnChangeFillingDurationAsObservable()
        {
            return FillingModel.FillingDuration.AsObservable();
        }

        public IObservable<FillAmount> OnChangeFillAmountAsObservable()
        {
            return FillingModel.FillAmount.AsObservable();
        }

        public IObservable<float> OnChangeTiltRatioAsObservable()
        {
            return TiltModel.TiltRatio.AsObservable();
        }

        public bool GetCurrentParticleEmmitionState()
        {
            return ParticleEmitted.Value;
        }

        public IObservable<bool> OnChangeParticleEmissionAsObservable()
        {
            return ParticleEmitted.AsObservable();
        }

        public FillingStatus GetFillingStatus()
        {
            return FillingModel.FillingStatus.Value;
        }

        public void SetFillingStatus(FillingStatus fillingStatus)
        {
            FillingModel.FillingStatus.Value = fillingStatus;
        }

        /// <summary>
        /// Rechecks the status 0.1 seconds after EndTilt, so a stop counts only if the status is
        /// still Filled then.
        /// </summary>
        public IObservable<Unit> OnStopFillingCorrectlyAsObservable()
        {
            return OnStopFillingCorrectlySubject
                .Delay(TimeSpan.FromSeconds(0.1))
                .Where(x => FillingModel.FillingStatus.Value == FillingStatus.Filled)
                .AsUnitObservable();
        }

        public IObservable<Unit> OnOverflowAsObservable()
        {
            return FillingModel.FillingStatus
                .Where(x => x == FillingStatus.Overflow)
                .AsUnitObservable();
        }

        private IObservable<Unit> OnFillAmountProceedAsObservable()
        {
            return FillingModel.FillingLevel
                .Where(x => x > 0)
                .AsUnitObservable();
        }


        private void Initialize()
        {
            OnStopFillingCorrectlySubject = new Subject<Unit>();
            ParticleEmitted = new ReactiveProperty<bool>(false);
            DragDistance = new ReactiveProperty<Vector2>(Vector2.zero);

            // For example, with a y distance of half MAXIMUM_DRAG_DISTANCE the ratio is 0.5.
            // Anything beyond that maximum clamps to 1.
            DragDistance // TiltRatio
                .Select(distance => Mathf.Clamp(distance.y / TiltModel.MAXIMUM_DRAG_DISTANCE, 0, 1))
                .Subscribe(x => TiltModel.TiltRatio.Value = x);

            TiltModel.TiltRatio
                .Subscribe(x => ParticleEmitted.Value = x >= 0.6f);

            // For example, if the scene's duration were 3 and the level count 6, each level spans
            // 0.5. A duration of 1.3 gives 2.6, which rounds to level 3.
            FillingModel.FillingDuration // FillingLevel
                .Where(x => x > 0)
                .Select(x => Mathf.RoundToInt(x / (FillingModel.FILLING_DURATION_MAP[CurrentSceneName] / FillingModel.FILLING_LEVEL_COUNT)))
                .Subscribe(x => FillingModel.FillingLevel.Value = x);

            // Duration grows at real time for ratios from 0.6, and at double rate from 0.9.
            Observable.EveryUpdate() // FillaingDurationの加算
                .Where(_ => TiltModel.TiltRatio.Value >= 0.6f)
                .Subscribe(_ => FillingModel.FillingDuration.Value += Time.deltaTime * (TiltModel.TiltRatio.Value >= 0.9f ? 2 : 1));

            OnOverflowAsObservable() // あふれたら再スタート
                .Subscribe(_ => Rewind());


            // Runs after all subscriptions exist, so the fill-amount stream is attached to the
            // already wired level pipeline.
            Rewind();
        }

        public class Factory : DefaultUseCaseFactory<FillingUseCase>
        {
            protected override void Initialize(FillingUseCase instance)
            {
                base.Initialize(instance);

                instance.FillingModel = new DefaultModelFactory<FillingModel>().Create();
                instance.TiltModel = new DefaultModelFactory<TiltModel>().Create();

                instance.Initialize();
            }
        }
    }
}
