/*
 * Checks a two-stage choice against the prescription, first the dosage form and then the dosage,
 * and reports each stage's progress as events. Both stages follow the same start, prepare, select
 * and finish steps, and finishing the dosage-form stage starts the dosage stage at once. The
 * correct answers come from the PrescriptionRepository that the factory creates. Most subjects
 * complete right after their first emission, so their observables fire at most once, while the
 * fail subjects never complete and can report any number of wrong picks.
 */
using System;
using CAFU.Core.Domain.UseCase;
using JalsaTia.SolraRio.Domain.Enumerates;
using JalsaTia.SolraRio.Domain.Repository;
using UniRx;

namespace JalsaTia.SolraRio.Domain.UseCase
{
    public class SelectCorrectPrescriptionUseCase : IUseCase
    {
        #region Factory

        public class Factory : DefaultUseCaseFactory<SelectCorrectPrescriptionUseCase>
        {
            protected override void Initialize(SelectCorrectPrescriptionUseCase instance)
            {
                base.Initialize(instance);
                // This one repository supplies the correct values for both selections and for the
                // read-only DosageFormType and DosageType properties.
                instance.PrescriptionRepository = new PrescriptionRepository.Factory().Create();

                instance.OnStartDosageFormSelection = new Subject<Unit>();
                instance.OnPrepareDosageFormSelection = new Subject<Unit>();
                instance.OnSuccessDosageFormSelection = new Subject<DosageFormType>();
                instance.OnFailDosageFormSelection = new Subject<DosageFormType>();
                instance.OnFinishSelectingDosageFormType = new Subject<Unit>();

                instance.OnStartDosageSelection = new Subject<Unit>();
                instance.OnPrepareDosageSelection = new Subject<Unit>();
                instance.OnSuccessDosageSelection = new Subject<DosageType>();
                instance.OnFailDosageSelection = new Subject<DosageType>();
                instance.OnFinishSelectingDosageType = new Subject<Unit>();
            }
        }

        #endregion

        #region プロパティ

        private PrescriptionRepository PrescriptionRepository { get; set; }

        public DosageFormType DosageFormType
        {
            get { return PrescriptionRepository.DosageFormType; }
        }

        public DosageType DosageType
        {
            get { return PrescriptionRepository.DosageType; }
        }

        #endregion

        #region 剤型選択

        private Subject<Unit> OnStartDosageFormSelection { get; set; }

        public IObservable<Unit> OnStartDosageFormSelectionObservable()
        {
            return OnStartDosageFormSelection.AsObservable();
        }

        private Subject<Unit> OnPrepareDosageFormSelection { get; set; }

        public IObservable<Unit> OnPrepareDosageFormSelectionObservable()
        {
            return OnPrepareDosageFormSelection.AsObservable();
        }

        private Subject<DosageFormType> OnSuccessDosageFormSelection { get; set; }

        public IObservable<DosageFormType> OnSuccessDosageFormSelectionObservable()
        {
            return OnSuccessDosageFormSelection.AsObservable();
        }

        private Subject<DosageFormType> OnFailDosageFormSelection { get; set; }

        public IObservable<DosageFormType> OnFailDosageFormSelectionObservable()
        {
            return OnFailDosageFormSelection.AsObservable();
        }

        private Subject<Unit> OnFinishSelectingDosageFormType { get; set; }

        public IObservable<Unit> OnFinishSelectingDosageFormTypeObservable()
        {
            return OnFinishSelectingDosageFormType.AsObservable();
        }

        /// <summary>
        /// Completing after the single emission means later calls reach no subscriber, and a late
        /// subscriber gets only the completion; the other start, prepare and finish methods follow
        /// the same pattern.
        /// </summary>
        public void StartSelectingDosageFormType()
        {
            OnStartDosageFormSelection.OnNext(Unit.Default);
            OnStartDosageFormSelection.OnCompleted();
        }

        public void PrepareSelectingDosageFormType()
        {
            OnPrepareDosageFormSelection.OnNext(Unit.Default);
            OnPrepareDosageFormSelection.OnCompleted();
        }

        /// <summary>
        /// A match emits success and completes that subject, so after the first correct pick
        /// further correct picks reach no subscriber. A mismatch emits the wrong value on the fail
        /// subject, which stays open for retries.
        /// </summary>
        public void SelectDosageFormType(DosageFormType dosageFormType)
        {
            if (dosageFormType == PrescriptionRepository.DosageFormType)
            {
                OnSuccessDosageFormSelection.OnNext(dosageFormType);
                OnSuccessDosageFormSelection.OnCompleted();
            }
            else
            {
                OnFailDosageFormSelection.OnNext(dosageFormType);
            }
        }

        /// <summary>
        /// Raising the finish event before starting the dosage stage lets subscribers close the
        /// first stage before the second stage's start event arrives.
        /// </summary>
        public void FinishSelectingDosageFormType()
        {
            OnFinishSelectingDosageFormType.OnNext(Unit.Default);
            OnFinishSelectingDosageFormType.OnCompleted();

            StartSelectingDosageType();
        }

        #endregion

        #region 用量選択
        
        private Subject<Unit> OnStartDosageSelection { get; set; }

        public IObservable<Unit> OnStartDosageSelectionObservable()
        {
            return OnStartDosageSelection.AsObservable();
        }

        private Subject<Unit> OnPrepareDosageSelection { get; set; }

        public IObservable<Unit> OnPrepareDosageSelectionObservable()
        {
            return OnPrepareDosageSelection.AsObservable();
        }

        private Subject<DosageType> OnSuccessDosageSelection { get; set; }

        public IObservable<DosageType> OnSuccessDosageSelectionObservable()
        {
            return OnSuccessDosageSelection.AsObservable();
        }

        private Subject<DosageType> OnFailDosageSelection { get; set; }

        public IObservable<DosageType> OnFailDosageSelectionObservable()
        {
            return OnFailDosageSelection.AsObservable();
        }

        private Subject<Unit> OnFinishSelectingDosageType { get; set; }

        public IObservable<Unit> OnFinishSelectingDosageTypeObservable()
        {
            return OnFinishSelectingDosageType.AsObservable();
        }

        public void StartSelectingDosageType()
        {
            OnStartDosageSelection.OnNext(Unit.Default);
            OnStartDosageSelection.OnCompleted();
        }

        public void PrepareSelectingDosageType()
        {
            OnPrepareDosageSelection.OnNext(Unit.Default);
            OnPrepareDosageSelection.OnCompleted();
        }

        /// <summary>
        /// Same rule as the dosage-form check. E.g. if the prescription holds dosage X, choosing Y
        /// twice emits Y twice on the fail observable, and then choosing X emits X once on the
        /// success observable and completes it.
        /// </summary>
        public void SelectDosageType(DosageType dosageType)
        {
            if (dosageType == PrescriptionRepository.DosageType)
            {
                OnSuccessDosageSelection.OnNext(dosageType);
                OnSuccessDosageSelection.OnCompleted();
            }
            else
            {
                OnFailDosageSelection.OnNext(dosageType);
            }
        }

        /// <summary>
        /// Ends the whole flow; unlike the dosage-form finish, nothing follows it here.
        /// </summary>
        public void FinishSelectingDosageType()
        {
            OnFinishSelectingDosageType.OnNext(Unit.Default);
            OnFinishSelectingDosageType.OnCompleted();
        }

        #endregion
    }
}
