/*
 * Plays the spoken description for the current prescription. StartDescribing reads the dosage form
 * and dosage type from the prescription repository and looks up the matching audio clip. It then
 * announces the clip through three one-shot event streams in the order prepare, start and finish.
 * The finish event is driven by a timer sized to the clip length. The Factory wires both
 * repositories and creates the subjects, so an instance must come from it before any method is
 * called.
 */
using System;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.Repository;
using JalsaTia.SolraRio.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;
using JalsaTia.SolraRio.Domain.Repository;
using UnityEngine;
using UniRx;

namespace JalsaTia.SolraRio.Domain.UseCase
{
    public class DescribeDosageUseCase
        : IUseCase
    {
        private PrescriptionRepository PrescriptionRepository { get; set; }

        private IGenericRepository<DosageAudioEntityList> DosageAudioRepository { get; set; }

        private Subject<AudioClip> OnPrepareDescribing                              { get; set; }
        public IObservable<AudioClip> OnPrepareDescribingObservable()               { return OnPrepareDescribing                        .AsObservable(); }

        private Subject<Unit> OnStartDescribing                                     { get; set; }
        public IObservable<Unit> OnStartDescribingObservable()                      { return OnStartDescribing                          .AsObservable(); }

        private Subject<Unit> OnFinishDescribing                                    { get; set; }
        public IObservable<Unit> OnFinishDescribingObservable()                     { return OnFinishDescribing                         .AsObservable(); }

        /// <summary>
        /// Searches the clip list in order and returns the first entry whose form and dosage type
        /// both match. If no entry matches, it throws ArgumentOutOfRangeException naming
        /// dosageFormType.
        /// </summary>
        private AudioClip AudioClipForDosage(DosageFormType dosageFormType, DosageType dosageType)
        {
            foreach (var entity in DosageAudioRepository.GetEntity().List)
            {
                if (entity.DosageFormType == dosageFormType
                  && entity.DosageType == dosageType)
                {
                    return entity.AudioClip;
                }
            }

            throw new ArgumentOutOfRangeException("dosageFormType", dosageFormType, null);
        }

        public void StartDescribing()
        {
            var audioClip = AudioClipForDosage(PrescriptionRepository.DosageFormType, PrescriptionRepository.DosageType);

            // Each subject is completed right after its single value, so observers must subscribe
            // before StartDescribing runs, because a completed subject delivers no further values.
            OnPrepareDescribing.OnNext(audioClip);
            OnPrepareDescribing.OnCompleted();

            OnStartDescribing.OnNext(Unit.Default);
            OnStartDescribing.OnCompleted();

            WaitAudioClipPlayFinished(audioClip);
        }

        public void WaitAudioClipPlayFinished(AudioClip audioClip)
        {
            // Observable.Interval first emits after audioClip.length seconds; for example, a 3.5 s
            // clip triggers FinishDescribing 3.5 s after this call.
            Observable.Interval(TimeSpan.FromSeconds(audioClip.length))
                      .Subscribe(_ => FinishDescribing());
        }

        public void FinishDescribing()
        {
            OnFinishDescribing.OnNext(Unit.Default);
            OnFinishDescribing.OnCompleted();
        }

        public class Factory
            : DefaultUseCaseFactory<DescribeDosageUseCase>
        {
            protected override void Initialize(DescribeDosageUseCase instance)
            {
                base.Initialize(instance);

                instance.PrescriptionRepository = new PrescriptionRepository.Factory().Create();
                instance.DosageAudioRepository  = new GenericRepository<DosageAudioEntityList>.Factory().Create();
                instance.OnPrepareDescribing    = new Subject<AudioClip>();
                instance.OnStartDescribing      = new Subject<Unit>();
                instance.OnFinishDescribing     = new Subject<Unit>();
            }
        }
    }
}
