/*
 * Drives the ointment mixing step, in which the user swipes alternately left and right. The
 * repository owns the mixing status. After each Mix, this class derives which swipe direction
 * comes next and stores it in SwipeStateModel, which SwipeStateObservable exposes. Two boolean
 * state models mirror the left and right directions. The call order is Prepare, then Mix for each
 * swipe, then Finish.
 */
using System;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Model;
using JalsaTia.SolraRio.Domain.Enumerates;
using JalsaTia.SolraRio.Domain.Repository;
using UnityEngine;
using UniRx;

namespace JalsaTia.SolraRio.Domain.UseCase
{
    public class OintmentMixUseCase
        : IUseCase
    {
        private OintmentMixRepository OintmentMixRepository { get; set; }

        /// <summary>
        /// This event fires once: it is completed inside Prepare, so subscribers must attach before
        /// calling Prepare.
        /// </summary>
        private Subject<Unit> OnPreapreMixing                           { get; set; }
        public IObservable<Unit> OnPrepareMixingObservable()            { return OnPreapreMixing                                    .AsObservable(); }

        public OintmentMixingSwipeType MixingSwipeType                  { get { return SwipeStateModel.GetCurrent(); } }
        public IObservable<OintmentMixingStatusType> OnMixingObservable()    { return OintmentMixRepository.OnMixingObservable(); }

        private IGenericStateModel<OintmentMixingSwipeType> SwipeStateModel;
        private IGenericStateModel<bool> SwipeLeftStateToggle;
        private IGenericStateModel<bool> SwipeRighStateToggle;

        /// <summary>
        /// Sets the first expected swipe to Left, with the left flag on and the right flag off,
        /// which matches the Prepared status handled in Mix.
        /// </summary>
        public void Prepare()
        {
            OintmentMixRepository.Prepare();
            OnPreapreMixing.OnNext(Unit.Default);
            OnPreapreMixing.OnCompleted();

            SwipeStateModel.Change(OintmentMixingSwipeType.Left, false);
            SwipeLeftStateToggle.Change(true, false);
            SwipeRighStateToggle.Change(false, false);
        }

        public void Mix()
        {
            OintmentMixRepository.Mix();

            // The status is read after OintmentMixRepository.Mix has advanced it. Prepared and
            // Mix_2 expect a left swipe, and Mix_1 and Mix_3 expect a right swipe. Any other
            // status means no further swipe. For example, a status of Mix_1 sets the expected
            // swipe to Right.
            if (OintmentMixRepository.OintmentMixingStatus == OintmentMixingStatusType.Prepared
             || OintmentMixRepository.OintmentMixingStatus == OintmentMixingStatusType.Mix_2)
            {
                SwipeStateModel.Change(OintmentMixingSwipeType.Left, false);
            }
            else if (OintmentMixRepository.OintmentMixingStatus == OintmentMixingStatusType.Mix_1
             || OintmentMixRepository.OintmentMixingStatus == OintmentMixingStatusType.Mix_3)
            {
                SwipeStateModel.Change(OintmentMixingSwipeType.Right, false);
            }
            else
            {
                SwipeStateModel.Change(OintmentMixingSwipeType.None, false);
            }

            // The two flags use the same grouping as the branches above, so at most one of them is
            // true at a time.
            SwipeLeftStateToggle.Change(OintmentMixRepository.OintmentMixingStatus == OintmentMixingStatusType.Prepared
             || OintmentMixRepository.OintmentMixingStatus == OintmentMixingStatusType.Mix_2, false);
            SwipeRighStateToggle.Change(OintmentMixRepository.OintmentMixingStatus == OintmentMixingStatusType.Mix_1
             || OintmentMixRepository.OintmentMixingStatus == OintmentMixingStatusType.Mix_3, false);
        }

        public void Finish()
        {
            OintmentMixRepository.Finish();
            SwipeStateModel.Change(OintmentMixingSwipeType.None, false);
        }

        public IObservable<OintmentMixingSwipeType> SwipeStateObservable()
        {
            return SwipeStateModel.OnChangeAsObservable();
        }

        public bool CanMixing { get { return OintmentMixRepository.CanMixing; } }

        /// <summary>
        /// Called from the Factory after the repository and the subject are assigned; the three
        /// state models are created here instead.
        /// </summary>
        private void Initialize()
        {
            SwipeStateModel         = new GenericStateModel<OintmentMixingSwipeType>();
            SwipeLeftStateToggle    = new GenericStateModel<bool>();
            SwipeRighStateToggle    = new GenericStateModel<bool>();
        }

        public class Factory
            : DefaultUseCaseFactory<OintmentMixUseCase>
        {
            protected override void Initialize(OintmentMixUseCase instance)
            {
                base.Initialize(instance);

                instance.OintmentMixRepository  = new OintmentMixRepository.Factory().Create();
                instance.OnPreapreMixing        = new Subject<Unit>();
                instance.Initialize();
            }
        }
    }
}
