/*
 * Runs the finish scene. StartScene calls PlayMusic with BgmMain and subscribes to the stop stream
 * of the Finish.Show timeline director. When that stream emits, the presenter pushes one value and
 * then completion through a private subject, which views read through
 * OnShowFinishAdvertiseObservable, and then calls LoadFinishAdvertiseScene. The two tap handlers
 * leave the scene through TransitionUseCase, one to the character scene and one to the title
 * scene. The nested Factory sets every use case and then calls the private Initialize, which
 * creates the subject.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using static JalsaTia.Life.Data.Entity.TimelineEntity;
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Domain.UseCase;
using JalsaTia.Life.Presentation.Presenter.Component;
using UnityEngine;
using UnityEngine.Playables;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Common.Transition.Domain.UseCase;
using static JalsaTia.Life.Domain.Constants;

namespace JalsaTia.Life.Presentation.Presenter
{
    public class FinishPresenter :
        IAvatarPresenter,
        IFinishAdvertiseLoadablePresenter,
        IFirebaseAnalyticsPresenter,
        IMusicPresenter<MusicName>,
        IParentalGateControllablePresenter,
        ITimelinePresenter<TimelineName.Finish, Finish>
    {
        #region プロパティ
        public IFinishAdvertiseUseCase AdvertiseUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.Finish, Finish> TimelineUseCase { get; private set; }
        TransitionUseCase TransitionUseCase { get; set; }
        public ICharacterTypeUseCase CharacterTypeUseCase { get; private set; }


        /// <summary>
        /// Created in Initialize, so it stays null until the Factory has run. Before that,
        /// ShowFinishAdvertiseScene and OnShowFinishAdvertiseObservable would throw a
        /// NullReferenceException.
        /// </summary>
        Subject<Unit> OnShowFinishAdvertise { get; set; }
        public string AnalyticsSceneName { get => "finish"; }
        #endregion

        public FinishPresenter() { }


        public void StartScene()
        {
            this.PlayMusic(MusicName.BgmMain);

            StartObservingShowTimelineFinished();
        }

        private void StartObservingShowTimelineFinished()
        {
            // Each emission of the Show director's stop stream runs ShowFinishAdvertiseScene. The
            // disposable returned by Subscribe is not kept.
            this.GetPlayableDirector(TimelineName.Finish.Show).OnBehaviourStopAsObservable()
                .Subscribe(_ => ShowFinishAdvertiseScene());
        }

        private void ShowFinishAdvertiseScene()
        {
            // OnNext comes before OnCompleted so that observers receive the value. A UniRx subject
            // that has already completed ignores OnNext.
            OnShowFinishAdvertise.OnNext(Unit.Default);
            OnShowFinishAdvertise.OnCompleted();

            // Subject notifications run synchronously, so every current subscriber has handled the
            // signal before the advertise scene load is called.
            this.LoadFinishAdvertiseScene();
        }

        public IObservable<Unit> OnShowFinishAdvertiseObservable()
        {
            return OnShowFinishAdvertise.AsObservable();
        }


        #region Event Function
        public void OnTapButtonReply()
        {
            // The scene name passes through GetFullQualifiedSceneName before TransitionUseCase
            // receives it. The finish button below follows the same path to the title scene.
            TransitionUseCase.Transition(SceneName.Character.GetFullQualifiedSceneName());
        }

        public void OnTapButtonFinish()
        {
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }
        #endregion

        private void Initialize()
        {
            OnShowFinishAdvertise = new Subject<Unit>();
        }

        public class Factory : DefaultPresenterFactory<FinishPresenter>
        {
            protected override void Initialize(FinishPresenter instance)
            {
                base.Initialize(instance);

                instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Finish, Finish>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.CharacterTypeUseCase = new CharacterTypeUseCase.Factory().Create();

                // Runs last, after every use case is assigned, so the subject exists only once the
                // presenter is fully built.
                instance.Initialize();
            }
        }
    }
}
