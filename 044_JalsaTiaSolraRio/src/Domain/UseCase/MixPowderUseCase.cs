/*
 * Tracks the progress of mixing powder. PrepareMixing enables mixing, and IncreaseMixGauge adds to
 * a gauge held in MixPowderModel. Crossing the threshold disables mixing and raises
 * OnFinishMixing.
 */
using System;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.SolraRio.Domain.Enumerates;
using JalsaTia.SolraRio.Domain.Model;
using UnityEngine;
using UniRx;

namespace JalsaTia.SolraRio.Domain.UseCase
{
    public class MixPowderUseCase
        : IUseCase
    {
        private MixPowderModel MixPowderModel { get; set; }

        public bool CanMix { get { return MixPowderModel.CanMix; } }

        private const float MIX_GAUGE_THLETHOD = 10000;

        private Subject<Unit> OnFinishMixing { get; set; }
        public IObservable<Unit> OnFinishMixingObservable() { return OnFinishMixing.AsObservable(); }

        public void PrepareMixing()
        {
            MixPowderModel.CanMix = true;
        }

        public void IncreaseMixGauge(float amount)
        {
            MixPowderModel.MixGauge += amount;

            // The comparison is strict: a gauge of 9990 plus 20 reaches 10010 and finishes, while
            // exactly 10000 does not. The gauge is not reset here, so each further call above the
            // threshold fires the event again.
            if (MixPowderModel.MixGauge > MIX_GAUGE_THLETHOD)
            {
                MixPowderModel.CanMix = false;
                OnFinishMixing.OnNext(Unit.Default);
            }
        }

        public class Factory
            : DefaultUseCaseFactory<MixPowderUseCase>
        {
            protected override void Initialize(MixPowderUseCase instance)
            {
                base.Initialize(instance);

                instance.MixPowderModel = new DefaultModelFactory<MixPowderModel>().Create();
                instance.OnFinishMixing = new Subject<Unit>();
            }
        }
    }
}
