/*
 * Acts as a thin layer over OintmentPackRepository for the ointment packing step. Prepare, Pack
 * and Finish forward to the repository, packing status comes from the repository's observable, and
 * CanPacking reads the repository's flag. The only state kept here is the preparation event.
 */
using System;
using CAFU.Core.Domain.UseCase;
using JalsaTia.SolraRio.Domain.Enumerates;
using JalsaTia.SolraRio.Domain.Repository;
using UnityEngine;
using UniRx;

namespace JalsaTia.SolraRio.Domain.UseCase
{
    public class OintmentPackUseCase
        : IUseCase
    {
        private OintmentPackRepository OintmentPackRepository { get; set; }

        private Subject<Unit> OnPreaprePacking                          { get; set; }
        public IObservable<Unit> OnPreparePackingObservable()           { return OnPreaprePacking                                   .AsObservable(); }

        public IObservable<OintmentPackingStatusType> OnPackingObservable()  { return OintmentPackRepository.OnPackingObservable(); }

        public void Prepare()
        {
            OintmentPackRepository.Prepare();
            // The subject is completed immediately after its single value, so subscribers must
            // attach before Prepare. A second Prepare still calls the repository but delivers no
            // event.
            OnPreaprePacking.OnNext(Unit.Default);
            OnPreaprePacking.OnCompleted();
        }

        public void Pack()
        {
            OintmentPackRepository.Pack();
        }

        public void Finish()
        {
            OintmentPackRepository.Finish();
        }
        
        public bool CanPacking { get { return OintmentPackRepository.CanPacking; } }

        private void Initialize()
        {
            OnPreaprePacking = new Subject<Unit>();
        }

        public class Factory
            : DefaultUseCaseFactory<OintmentPackUseCase>
        {
            protected override void Initialize(OintmentPackUseCase instance)
            {
                base.Initialize(instance);

                instance.OintmentPackRepository = new OintmentPackRepository.Factory().Create();
                // Initialize creates OnPreaprePacking, so an instance not built through this
                // Factory has a null subject.
                instance.Initialize();
            }
        }
    }
}
