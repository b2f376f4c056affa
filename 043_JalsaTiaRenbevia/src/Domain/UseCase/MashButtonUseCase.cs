/*
 * Runs a button-mashing gauge. Each tap raises an auto-gauge rate; a periodic tick adds that rate
 * to the main gauge, and a second periodic tick decays the rate toward its base value. Start
 * launches three per-frame subscriptions (gauge increase, auto-gauge decay and idle detection),
 * and Stop disposes them. Initialize, which the factory calls, loads the entity and model that
 * every step reads. Gauge changes are published as the model, a separate signal fires when an
 * increase leaves the gauge at its maximum, and the tap and not-tap streams fire only on
 * transitions of the model's not-tapped flag.
 */
using System;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.Entity;
using JalsaTia.Renbevia.Domain.Model;
using JalsaTia.Renbevia.Domain.Translator;
using UniRx;
using UnityEngine;

namespace JalsaTia.Renbevia.Domain.UseCase
{
    public class MashButtonUseCase : IMashButtonUseCase
    {
        public class Factory : DefaultUseCaseFactory<MashButtonUseCase>
        {
            protected override void Initialize(MashButtonUseCase instance)
            {
                base.Initialize(instance);

                instance.MashButtonRepository = new GenericRepository<MashButtonEntity, CAFU.Generics.Data.DataStore.GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.MashButtonTranslator = new DefaultTranslatorFactory<MashButtonTranslator>().Create();

                instance.Initialize();
            }
        }

        private IDisposable AutoIncreaseGaugeDisposable { get; set; }
        private IDisposable DecreaseAutoGaugeDisposable { get; set; }
        private IDisposable CountTimeNotTapDisposable { get; set; }

        private Subject<IMashButtonModel> ChangeGaugeSubject { get; } = new Subject<IMashButtonModel>();
        public IObservable<IMashButtonModel> OnChangeGauseAsObservable => ChangeGaugeSubject;

        private Subject<Unit> ReachMaxGaugeSubject { get; } = new Subject<Unit>(); 
        public IObservable<Unit> OnReachMaxGaugeAsObservable => ReachMaxGaugeSubject;

        private IGenericRepository<MashButtonEntity> MashButtonRepository { get; set; }
        private MashButtonTranslator MashButtonTranslator { get; set; }

        private IMashButtonEntity MashButtonEntity { get; set; }
        private IMashButtonModel MashButtonModel { get; set; }

        private float CountTime { get; set; }

        private Subject<bool> TappedButtonSubject { get; set; } = new Subject<bool>();
        public IObservable<Unit> OnTapButtonAsObservable => TappedButtonSubject.Where(x => x)
            .AsUnitObservable();
        public IObservable<Unit> OnNotTapButtonAsObservable => TappedButtonSubject.Where(x => !x)
            .AsUnitObservable();

        public void Tap(MashButtonType mashButtonType)
        {
            // Resetting CountTime makes the idle check in StartCountTimeTappedButton measure from
            // the latest tap.
            CountTime = Time.time;
            // The tap signal fires only when leaving the not-tapped state, so continuous mashing
            // does not repeat it.
            if (MashButtonModel.IsNotTappedButton)
            {
                DoWhenTappedButton();
            }

            // Each tap raises the auto-gauge rate by the entity's amount, capped at MaxAutoGauge
            // inside IncreaseAutoGaugeByTap.
            IncreaseAutoGaugeByTap(MashButtonEntity.IncreaseAutoGaugeByTap);
        }
        private void Initialize()
        {
            MashButtonEntity = MashButtonRepository.GetEntity();
            MashButtonModel = MashButtonTranslator.Translate(MashButtonEntity);
            // The auto gauge starts at BaseAutoGauge, which is also the floor that
            // DecreaseAutoGauge clamps to.
            ResetAutoGauge();
        }

        public void Start()
        {
            StartAutoIncreaseGauge();
            StartDecreaseAutoGauge();
            StartCountTimeTappedButton();
            Debug.Log("Start");
        }

        public void Stop()
        {
            StopAutoIncreaseGauge();
            StopDecreaseAutoGauge();
            StopCountTimeTappedButton();
            Debug.Log("Stop");
        }

        private void IncreaseAutoGaugeByTap(float amount)
        {
            MashButtonModel.AutoGauge += amount;
            MashButtonModel.AutoGauge = Mathf.Min(MashButtonModel.AutoGauge, MashButtonEntity.MaxAutoGauge);
        }

        private void StartCountTimeTappedButton()
        {
            CountTime = Time.time;
            // Once the time since the last tap reaches the threshold, CountTime is reset, so the
            // check fires at most once per threshold period. Only the first idle period after
            // tapping changes the state.
            CountTimeNotTapDisposable = Observable
            .EveryUpdate()
            .Select(_ => Time.time - CountTime)
            .Where(x => x >= MashButtonEntity.TimeNotTapSecondsThreshold)
            .Subscribe(_ =>
            {
                CountTime = Time.time;
                if (!MashButtonModel.IsNotTappedButton)
                {
                    DoWhenNotTappedButton();
                }
               
            });
        }

        private void StopCountTimeTappedButton()
        {
            CountTimeNotTapDisposable?.Dispose();
            CountTimeNotTapDisposable = null;
        }

        private void StartAutoIncreaseGauge()
        {
            var autoIncreaseGaugeTime = 0f;
            AutoIncreaseGaugeDisposable = Observable
                .EveryUpdate()
                .Do(_ => autoIncreaseGaugeTime += Time.deltaTime * 1000)
                .Select(_ => ((int)autoIncreaseGaugeTime) / MashButtonEntity.AutoIntervalMillSeconds)
                .Do(count => autoIncreaseGaugeTime -= MashButtonEntity.AutoIntervalMillSeconds * count)
                .Subscribe(count =>
                {
                    for (var i = 0; i < count; i++)
                    {
                        // Each tick adds the current auto-gauge value, so faster tapping, which
                        // raises that value, makes the gauge climb faster.
                        InsreaseGauge(MashButtonModel.AutoGauge);
                    }
                });
        }

        private void InsreaseGauge(float amount)
        {
            // Once the gauge is at its maximum, further increases change nothing and emit neither
            // the change event nor the max event.
            if (MashButtonModel.IsMax())
            {
                return;
            }
            MashButtonModel.Gauge += amount;
            // The gauge is clamped to MaxGauge before the change is published, so subscribers
            // never see it go past the maximum.
            MashButtonModel.Gauge = Mathf.Min(MashButtonModel.Gauge, MashButtonEntity.MaxGauge);
            ChangeGaugeSubject.OnNext(MashButtonModel);

            if (MashButtonModel.IsMax())
            {
                ReachMaxGaugeSubject.OnNext(Unit.Default);
            }
        }

        private void StopAutoIncreaseGauge()
        {
            AutoIncreaseGaugeDisposable?.Dispose();
            AutoIncreaseGaugeDisposable = null;
        }

        private void StartDecreaseAutoGauge()
        {
            var decreaseAutoGaugeTime = 0f;
            DecreaseAutoGaugeDisposable = Observable
                .EveryUpdate()
                .Do(_ => decreaseAutoGaugeTime += Time.deltaTime * 1000)
                .Select(_ => ((int)decreaseAutoGaugeTime) / MashButtonEntity.DecreaseAutoGaugeIntervalMillSeconds)
                .Do(count => decreaseAutoGaugeTime -= MashButtonEntity.DecreaseAutoGaugeIntervalMillSeconds * count)
                .Subscribe(count =>
                {
                    for (var i = 0; i < count; i++)
                    {
                        DecreaseAutoGauge(MashButtonEntity.DecreaseAutoGauge);
                    }
                });
        }

        private void DecreaseAutoGauge(float amount)
        {
            // Because the ratio is the auto gauge itself, a higher rate decays faster. For
            // example, an AutoGauge of 4 with DecreaseAutoGauge 0.1 drops by 0.4 to 3.6, and the
            // result is then floored at BaseAutoGauge.
            MashButtonModel.AutoGauge -= amount * DecreaseAmountRatio();
            MashButtonModel.AutoGauge = Mathf.Max(MashButtonModel.AutoGauge, MashButtonEntity.BaseAutoGauge);
        }

        private float DecreaseAmountRatio()
        {
            return MashButtonModel.AutoGauge;
        }

        private void StopDecreaseAutoGauge()
        {
            DecreaseAutoGaugeDisposable?.Dispose();
            DecreaseAutoGaugeDisposable = null;
        }

        private void ResetAutoGauge()
        {
            MashButtonModel.AutoGauge = MashButtonEntity.BaseAutoGauge;
        }

        private void SetLastTappedButton(MashButtonType mashButtonType)
        {
            MashButtonModel.LastTappedButtonType = mashButtonType;
        }

        private void RessetLastTappedButtonType()
        {
            MashButtonModel.LastTappedButtonType = null;
        }

        private void DoWhenTappedButton()
        {
            // The signal is sent before the flag is cleared, so a tap subscriber reading the model
            // still sees IsNotTappedButton as true.
            TappedButtonSubject.OnNext(true);
            MashButtonModel.IsNotTappedButton = false;
        }

        private void DoWhenNotTappedButton()
        {
            // Unlike DoWhenTappedButton, the flag is set before the signal, so not-tap subscribers
            // already see IsNotTappedButton as true.
            MashButtonModel.IsNotTappedButton = true;
            TappedButtonSubject.OnNext(false);
        }
    }
}
