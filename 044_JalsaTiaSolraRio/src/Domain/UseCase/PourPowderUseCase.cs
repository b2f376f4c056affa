/*
 * Drives a fixed two-powder pouring sequence, white powder followed by orange and then the mixing
 * stage, by raising an event for each step. Callers announce steps through the public methods, and
 * the instance forwards each one to its observables. The subjects are all created by the factory,
 * so an instance made any other way has none to raise. FinishPouringPowder picks the next step
 * from the powder just finished, so the white-then-orange order lives only in its switch.
 */
using System;
using CAFU.Core.Domain.UseCase;
using JalsaTia.SolraRio.Domain.Enumerates;
using UniRx;

namespace JalsaTia.SolraRio.Domain.UseCase
{
    public class PourPowderUseCase : IUseCase
    {
        #region Factory

        public class Factory : DefaultUseCaseFactory<PourPowderUseCase>
        {
            protected override void Initialize(PourPowderUseCase instance)
            {
                base.Initialize(instance);
                instance.OnPreparePouringPowder = new Subject<PowderType>();
                instance.OnPowderDraggedIntoBowl = new Subject<PowderType>();
                instance.OnStartPouringPowder = new Subject<PowderType>();
                instance.OnFinishPouringPowder = new Subject<PowderType>();
                instance.OnPrepareMixingPowder = new Subject<Unit>();
                instance.OnFinishMixingPowder = new Subject<Unit>();
            }
        }

        #endregion

        #region プロパティ

        private Subject<PowderType> OnPreparePouringPowder { get; set; }

        public IObservable<PowderType> OnPreparePouringPowderObservable()
        {
            return OnPreparePouringPowder.AsObservable();
        }

        private Subject<PowderType> OnPowderDraggedIntoBowl { get; set; }

        public IObservable<PowderType> OnPowderDraggedIntoBowlObservable()
        {
            return OnPowderDraggedIntoBowl.AsObservable();
        }

        private Subject<PowderType> OnStartPouringPowder { get; set; }

        public IObservable<PowderType> OnStartPouringPowderObservable()
        {
            return OnStartPouringPowder.AsObservable();
        }

        private Subject<PowderType> OnFinishPouringPowder { get; set; }

        public IObservable<PowderType> OnFinishPouringPowderObservable()
        {
            return OnFinishPouringPowder.AsObservable();
        }

        private Subject<Unit> OnPrepareMixingPowder { get; set; }

        public IObservable<Unit> OnPrepareMixingPowderObservable()
        {
            return OnPrepareMixingPowder.AsObservable();
        }

        private Subject<Unit> OnFinishMixingPowder { get; set; }

        public IObservable<Unit> OnFinishMixingObservable()
        {
            return OnFinishMixingPowder.AsObservable();
        }

        #endregion

        #region 散薬を注ぐ

        public void PreparePouringPowder(PowderType powderType)
        {
            OnPreparePouringPowder.OnNext(powderType);
        }

        /// <summary>
        /// Dragging into the bowl raises the dragged event and then starts pouring the same powder,
        /// so subscribers see both events in that order without a separate StartPouringPowder call.
        /// </summary>
        public void PowderDraggedIntoBowl(PowderType powderType)
        {
            OnPowderDraggedIntoBowl.OnNext(powderType);
            StartPouringPowder(powderType);
        }

        public void StartPouringPowder(PowderType powderType)
        {
            OnStartPouringPowder.OnNext(powderType);
        }

        /// <summary>
        /// The finish event is raised before the next step. For White, subscribers get
        /// finish(White) then prepare(Orange); for Orange, they get finish(Orange) then the mixing
        /// preparation event.
        /// </summary>
        public void FinishPouringPowder(PowderType powderType)
        {
            OnFinishPouringPowder.OnNext(powderType);

            switch (powderType)
            {
                case PowderType.White:
                    PreparePouringPowder(PowderType.Orange);
                    break;
                case PowderType.Orange:
                    PrepareMixingPowder();
                    break;
                // Any powder other than White or Orange throws, but only after its finish event
                // has already been raised.
                default:
                    throw new ArgumentOutOfRangeException("powderType", powderType, null);
            }
        }

        #endregion

        #region 混ぜる

        /// <summary>
        /// Private because the mixing stage is reached only by finishing the orange powder.
        /// </summary>
        private void PrepareMixingPowder()
        {
            OnPrepareMixingPowder.OnNext(Unit.Default);
        }

        #endregion
    }
}
