/*
 * Serves prefabs read from a repository of PunctualBandEntity and relays four band events through
 * UniRx subjects. Instances must come from the nested Factory, since only it sets the repository,
 * and each getter re-reads the entity on every call. Each event pairs a trigger method that calls
 * OnNext with an AsObservable method that returns the same subject. Both create the subject on
 * first use, so callers may invoke them in either order.
 */
namespace JalsaTia.Common.PunctualBand.Domain.UseCase
{
    using System;
    using CAFU.Core.Domain.UseCase;
    using CAFU.Core.Utility;
    using CAFU.Generics.Data.DataStore;
    using CAFU.Generics.Domain.Repository;
    using JalsaTia.Common.PunctualBand.Data.Entity;
    using UniRx;
    using UnityEngine;

    public class PunctualBandUseCase : IPunctualBandUseCase
    {
        private IGenericRepository<PunctualBandEntity> PunctualBandRepository
        {
            get;
            set;
        }

        private Subject<Unit> OnBeginStartSubject
        {
            get;
            set;
        }

        private Subject<Unit> OnEndStartSubject
        {
            get;
            set;
        }

        private Subject<Unit> OnBeginFinishSubject
        {
            get;
            set;
        }

        private Subject<Unit> OnEndFinishSubject
        {
            get;
            set;
        }

        /// <summary>
        /// Runs the base initialization first, then builds the repository with the default resolver
        /// of the generic entity container data store. An instance made without this factory keeps
        /// a null repository, and its prefab getters throw NullReferenceException.
        /// </summary>
        public class Factory : DefaultUseCaseFactory<PunctualBandUseCase>
        {
            protected override void Initialize(PunctualBandUseCase instance)
            {
                base.Initialize(instance);

                instance.PunctualBandRepository = new GenericRepository<PunctualBandEntity, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
            }
        }

        public GameObject GetBandStartPrefab()
        {
            return this.PunctualBandRepository.GetEntity().BandStartPrefab;
        }

        public GameObject GetBandFinishPrefab()
        {
            return this.PunctualBandRepository.GetEntity().BandFinishPrefab;
        }

        public GameObject GetLabelStartPrefab()
        {
            return this.PunctualBandRepository.GetEntity().LabelStartPrefab;
        }

        public GameObject GetLabelFinishPrefab()
        {
            return this.PunctualBandRepository.GetEntity().LabelFinishPrefab;
        }

        public void OnBeginStart()
        {
            // A Subject does not replay past values. If OnBeginStart fires before anyone has
            // subscribed, it creates the subject and emits into it, and that signal is lost;
            // subscribers see only later calls.
            if (this.OnBeginStartSubject == null) this.OnBeginStartSubject = new Subject<Unit>();
            this.OnBeginStartSubject?.OnNext(new Unit());
        }

        public void OnEndStart()
        {
            if (this.OnEndStartSubject == null) this.OnEndStartSubject = new Subject<Unit>();
            this.OnEndStartSubject?.OnNext(new Unit());
        }

        public void OnBeginFinish()
        {
            if (this.OnBeginFinishSubject == null) this.OnBeginFinishSubject = new Subject<Unit>();
            this.OnBeginFinishSubject?.OnNext(new Unit());
        }

        public void OnEndFinish()
        {
            if (this.OnEndFinishSubject == null) this.OnEndFinishSubject = new Subject<Unit>();
            this.OnEndFinishSubject?.OnNext(new Unit());
        }

        public IObservable<Unit> OnBeginStartAsObservable()
        {
            // Returns the subject itself, so subscribers attach to the very instance that
            // OnBeginStart pushes into.
            if (this.OnBeginStartSubject == null) this.OnBeginStartSubject = new Subject<Unit>();
            return this.OnBeginStartSubject;
        }

        public IObservable<Unit> OnEndStartAsObservable()
        {
            if (this.OnEndStartSubject == null) this.OnEndStartSubject = new Subject<Unit>();
            return this.OnEndStartSubject;
        }

        public IObservable<Unit> OnBeginFinishAsObservable()
        {
            if (this.OnBeginFinishSubject == null) this.OnBeginFinishSubject = new Subject<Unit>();
            return this.OnBeginFinishSubject;
        }

        public IObservable<Unit> OnEndFinishAsObservable()
        {
            if (this.OnEndFinishSubject == null) this.OnEndFinishSubject = new Subject<Unit>();
            return this.OnEndFinishSubject;
        }
    }
}
