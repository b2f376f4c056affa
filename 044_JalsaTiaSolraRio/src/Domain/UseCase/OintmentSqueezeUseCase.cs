/*
 * Steps the ointment squeezing sequence through a fixed chain of statuses, three blue and then
 * three white, publishing each new status on OnSqueezing. The state lives only in this instance.
 * The OintmentSqueezingStatus property wraps the backing OintmentSqueezingStatusType so that every
 * assignment is also broadcast. PrepareSqueezing raises a one-shot blue preparation event.
 */
using System;
using CAFU.Core.Domain.UseCase;
using JalsaTia.SolraRio.Domain.Enumerates;
using UnityEngine;
using UniRx;

namespace JalsaTia.SolraRio.Domain.UseCase
{
    public class OintmentSqueezeUseCase
        : IUseCase
    {
        private Subject<Unit> OnPrepareSqueezingBlue                                        { get; set; }

        public IObservable<Unit> OnPrepareSqueezingBlueObservable()                         { return OnPrepareSqueezingBlue                             .AsObservable(); }

        private Subject<Unit> OnPrepareSqueezingWhite                                       { get; set; }

        public IObservable<Unit> OnPrepareSqueezingWhiteObservable()                        { return OnPrepareSqueezingWhite                            .AsObservable(); }

        private OintmentSqueezingStatusType OintmentSqueezingStatusType { get; set; }
        
        /// <summary>
        /// Writing this property always emits, even when the new value equals the current one;
        /// reading it has no side effect.
        /// </summary>
        private OintmentSqueezingStatusType OintmentSqueezingStatus
        {
            get { return OintmentSqueezingStatusType; }
            set
            {
                OintmentSqueezingStatusType = value;
                OnSqueezing.OnNext(value);
            }
        }
        
        private Subject<OintmentSqueezingStatusType> OnSqueezing                            { get; set; }
        public IObservable<OintmentSqueezingStatusType> OnSqueezingObservable()             { return OnSqueezing                                        .AsObservable(); }

        /// <summary>
        /// The subject completes after its single value, so later calls emit nothing and
        /// subscribers must attach first.
        /// </summary>
        public void PrepareSqueezing()
        {
            OnPrepareSqueezingBlue                  .OnNext(Unit.Default);
            OnPrepareSqueezingBlue                  .OnCompleted();
        }

        public void Squeeze()
        {
            // Each call advances one step in the chain none, blue_1, blue_2, blue_3, white_1,
            // white_2, white_3. Starting from none, four calls emit blue_1, blue_2, blue_3 and
            // white_1. At white_3 the sequence stops, and further calls neither change the status
            // nor emit.
            switch (OintmentSqueezingStatus)
            {
                case OintmentSqueezingStatusType.none:
                    OintmentSqueezingStatus = OintmentSqueezingStatusType.blue_1;
                    break;
                
                case OintmentSqueezingStatusType.blue_1:
                    OintmentSqueezingStatus = OintmentSqueezingStatusType.blue_2;
                    break;
                
                case OintmentSqueezingStatusType.blue_2:
                    OintmentSqueezingStatus = OintmentSqueezingStatusType.blue_3;
                    break;

                case OintmentSqueezingStatusType.blue_3:

                    OintmentSqueezingStatus = OintmentSqueezingStatusType.white_1;                

                    break;

                case OintmentSqueezingStatusType.white_1:

                    OintmentSqueezingStatus = OintmentSqueezingStatusType.white_2;                

                    break;

                case OintmentSqueezingStatusType.white_2:

                    OintmentSqueezingStatus = OintmentSqueezingStatusType.white_3;                
                
                    break;

                case OintmentSqueezingStatusType.white_3:

                    break;
            }
        }
        
        private void Initialize()
        {
        
        }

        public class Factory
            : DefaultUseCaseFactory<OintmentSqueezeUseCase>
        {
            protected override void Initialize(OintmentSqueezeUseCase instance)
            {
                base.Initialize(instance);

                instance.OnPrepareSqueezingBlue                 = new Subject<Unit>();
                instance.OnPrepareSqueezingWhite                = new Subject<Unit>();
                // OnSqueezing must exist before the status is set to none on the next line,
                // because the setter pushes to it. As a result, the initial none is emitted before
                // any caller can subscribe.
                instance.OnSqueezing                            = new Subject<OintmentSqueezingStatusType>();
                instance.OintmentSqueezingStatus                = OintmentSqueezingStatusType.none;
                instance.Initialize();
            }
        }
    }
}
