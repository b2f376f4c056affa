/*
 * Maps a numeric rate to a gas cloud speed state and publishes changes of that state through a
 * reactive property. The state boundaries come from a thresholds entity that the repository
 * supplies. The factory creates the property and the repository, then calls Initialize, which
 * loads the entity; CheckSpeedState reads that entity, so Initialize has to run first.
 * SwitchSpeedState classifies the rate and writes the property only when the new state differs
 * from the stored one. Subscribers of OnChangeSpeedStateAsObsevable therefore see a value only
 * when the state changes, not on every call.
 */
using System;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.Entity;
using UniRx;

namespace JalsaTia.Renbevia.Domain.UseCase
{
    public class GasCloudUseCase : IGasCloudUseCase
    {
        public class Factory : DefaultUseCaseFactory<GasCloudUseCase>
        {
            protected override void Initialize(GasCloudUseCase instance)
            {
                base.Initialize(instance);

                instance.StateInstance = new ReactiveProperty<GasCloudSpeedState>();
                // The thresholds are not read here; Initialize pulls them from this repository
                // with GetEntity and keeps that single entity for every later check.
                instance.GenericRepository = new GenericRepository<RateThresholdEntity, CAFU.Generics.Data.DataStore.GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.Initialize();
            }
        }

        private ReactiveProperty<GasCloudSpeedState> StateInstance { get; set; }

        private IGenericRepository<RateThresholdEntity> GenericRepository { get; set; }
        private IRateThresholdEntity RateThresholdEntity { get; set; }

        private void Initialize()
        {
            RateThresholdEntity = GenericRepository.GetEntity();
        }

        public GasCloudSpeedState CheckSpeedState(float rate)
        {
            // The thresholds form half-open ranges: [NormalRate, MediumRate) is normal,
            // [MediumRate, HighRate) is medium, and HighRate or above is super. For example, with
            // thresholds of 0, 1 and 2, a rate of 1.5 gives MediumSpeed and exactly 2 gives
            // SuperSpeed.
            if (rate >= RateThresholdEntity.NormalRate && rate < RateThresholdEntity.MediumRate)
            {
                return GasCloudSpeedState.NormalSpeed;
            }
            else if (rate >= RateThresholdEntity.MediumRate && rate < RateThresholdEntity.HighRate)
            {
                return GasCloudSpeedState.MediumSpeed;
            }
            else if(rate >= RateThresholdEntity.HighRate)
            {
                return GasCloudSpeedState.SuperSpeed;
            }
            // Rates below NormalRate end up here, as does a NaN rate, because every comparison
            // against NaN is false; all of them count as NormalSpeed.
            return GasCloudSpeedState.NormalSpeed;
        }

        public void SwitchSpeedState(float rate)
        {
            var state = CheckSpeedState(rate);
            switch (state)
            {
                case GasCloudSpeedState.Idle:
                    // Returning before the assignment keeps a repeated rate in the same band from
                    // producing another write.
                    if (StateInstance.Value == state)
                    {
                        return;
                    }
                    
                    StateInstance.Value = GasCloudSpeedState.Idle;
                    break;
                case GasCloudSpeedState.NormalSpeed:
                    if (StateInstance.Value == state)
                    {
                        return;
                    }
                    StateInstance.Value = state;
                    break;
                case GasCloudSpeedState.MediumSpeed:
                    if (StateInstance.Value == state)
                    {
                        return;
                    }
                    StateInstance.Value = state;
                    break;
                case GasCloudSpeedState.SuperSpeed:
                    if (StateInstance.Value == state)
                    {
                        return;
                    }
                    StateInstance.Value = state;
                    break;
            }
            
        }

        public IObservable<GasCloudSpeedState> OnChangeSpeedStateAsObsevable()
        {
            return StateInstance.AsObservable();
        }
    }
}
