/*
 * Presenter for the photography scene. On start it plays BGM and the Show timeline, asks for
 * webcam permission and pushes the answer into a subject, which the view watches through the allow
 * and deny streams. The Shoot, Reshoot, Next and Clear timelines each have a Play method that
 * restarts the director and an observable for when it finishes. When Clear stops, the scene moves
 * on to Reception. A denial can open the dialog scene additively, and the view can learn when that
 * scene is unloaded. Back returns to CharacterSelect.
 */
namespace JalsaTia.Obdara.Presentation.Presenter
{
    using System;
    using CAFU.Core.Presentation.Presenter;
    using CAFU.Core.Utility;
    using CAFU.Music.Domain.UseCase;
    using CAFU.Music.Presentation.Presenter;
    using CAFU.RuntimePermission.Domain.UseCase;
    using CAFU.Routing.Domain.UseCase;
    using CAFU.Timeline.Domain.UseCase;
    using CAFU.Timeline.Presentation.Presenter;
    using JalsaTia.Common.Transition.Domain.UseCase;
    using JalsaTia.Obdara.Application;
    using JalsaTia.Obdara.Application.Enumerate;
    using static JalsaTia.Obdara.Data.Entity.TimelineEntity;
    using JalsaTia.Obdara.Domain.UseCase;
    using UniRx;
    using UniRx.Triggers;
    using UnityEngine;
    using UnityEngine.SceneManagement;

    public class PhotographyPresenter
        : IMusicPresenter<MusicName>
        , ITimelinePresenter<TimelineName.Photography, Photography>
    {
        /// <summary>
        /// Webカメラパーミッションステート
        /// </summary>
        private ISubject<bool> WebCamPermissionState { get; } = new Subject<bool>();
        
        #region UseCases
        
        private RoutingUseCase RoutingUseCase { get; set; }

        private ClerkUseCase ClerkUseCase { get; set; }

        private PhotographyUseCase PhotographyUseCase { get; set; }
        
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        public ITimelineUseCase<TimelineName.Photography, Photography> TimelineUseCase { get; private set; }

        private TransitionUseCase TransitionUseCase { get; set; }

        private IRuntimePermissionUseCase RuntimePermissionUseCase { get; set; }

        #endregion

        public void StartScene()
        {
            this.PlayMusic(MusicName.Bgm2, true, true);
            this.PlayShow();
            // The request's result is forwarded straight into WebCamPermissionState, which splits
            // it into OnAllowAsObservable and OnDenyAsObservable.
            this.RuntimePermissionUseCase
                .RequestPermission(UserAuthorization.WebCam)
                .Subscribe(this.WebCamPermissionState);
        }

        public void OnTapButtonBack()
        {
            this.MovePreviousScene();
        }

        public IObservable<Unit> OnAllowAsObservable()
        {
            // Passes only true results and drops the value, so subscribers get a bare Unit for
            // each grant.
            return this.WebCamPermissionState
                       .Where(x => x == true)
                       .AsUnitObservable();
        }

        public IObservable<Unit> OnDenyAsObservable()
        {
            return this.WebCamPermissionState
                       .Where(x => x == false)
                       .AsUnitObservable();
        }

        public ISubject<Unit> OnLoadSubject()
        {
            // Returns the use case's own subject rather than a wrapper, so the view can both push
            // load events into it and observe them.
            return this.PhotographyUseCase.OnLoadSubject;
        }

        public ISubject<Unit> OnReshootSubject()
        {
            return this.PhotographyUseCase.OnReshootSubject;
        }

        private void PlayShow()
        {
            var playableDirector = this.GetPlayableDirector(TimelineName.Photography.Show);
            // Stop before Play so a director that is already running starts over instead of
            // continuing from its current time; every Play method in this class follows the same
            // pattern.
            playableDirector.Stop();
            playableDirector.Play();
        }

        public IObservable<ObservablePlayableBehaviourTrigger.Information> OnFinishOfShow()
        {
            // Emits on the Show director's behaviour stop; it does not start playback, so pair it
            // with StartScene.
            return this.GetPlayableDirector(TimelineName.Photography.Show)
                       .OnBehaviourStopAsObservable();
        }

        public void PlayShoot()
        {
            var playableDirector = this.GetPlayableDirector(TimelineName.Photography.Shoot);
            playableDirector.Stop();
            playableDirector.Play();
        }

        public IObservable<ObservablePlayableBehaviourTrigger.Information> OnFinishOfShoot()
        {
            return this.GetPlayableDirector(TimelineName.Photography.Shoot)
                       .OnBehaviourStopAsObservable();
        }

        public IObservable<ObservablePlayableBehaviourTrigger.Information> OnAfterALittleOfShoot()
        {
            // Fires three seconds after the Shoot behaviour starts playing. This gives a point
            // partway through the shot, separate from OnFinishOfShoot.
            return this.GetPlayableDirector(TimelineName.Photography.Shoot)
                       .OnBehaviourPlayAsObservable()
                       .Delay(TimeSpan.FromSeconds(3));
        }

        public void PlayReshoot()
        {
            var playableDirector = this.GetPlayableDirector(TimelineName.Photography.Reshoot);
            playableDirector.Stop();
            playableDirector.Play();
        }

        public IObservable<ObservablePlayableBehaviourTrigger.Information> OnFinishOfReshoot()
        {
            return this.GetPlayableDirector(TimelineName.Photography.Reshoot)
                       .OnBehaviourStopAsObservable();
        }

        public void PlayNext()
        {
            var playableDirector = this.GetPlayableDirector(TimelineName.Photography.Next);
            playableDirector.Stop();
            playableDirector.Play();
        }

        public IObservable<ObservablePlayableBehaviourTrigger.Information> OnFinishOfNext()
        {
            return this.GetPlayableDirector(TimelineName.Photography.Next)
                       .OnBehaviourStopAsObservable();
        }

        public void PlayClear()
        {
            var timeline = this.GetPlayableDirector(TimelineName.Photography.Clear);
            timeline.Stop();
            timeline.Play();

            // The scene change hangs on Clear's stop event, so leaving for Reception waits until
            // the clear animation has played out.
            timeline.OnBehaviourStopAsObservable()
                    .Subscribe(_ => this.MoveNextScene());
        }

        /// <summary>
        /// 男物なら true
        /// </summary>
        public bool IsMan()
        {
            return this.ClerkUseCase.IsMan();
        }

        private void MoveNextScene()
        {
            this.TransitionUseCase.Transition(SceneName.Reception.GetFullQualifiedSceneName());
        }

        public void OnDeny()
        {
            // Additive loading keeps the photography scene alive under the dialog; the dialog's
            // presenter unloads its own scene when it is closed.
            this.RoutingUseCase.LoadScene(SceneName.Photography_Dialog.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
        }

        public IObservable<Unit> OnUnloadPhotographyDialogSceneAsObservable()
        {
            // Gives the view a Unit signal when the dialog scene is unloaded, for example to carry
            // on after the user closes the dialog.
            return this.RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Photography_Dialog).AsUnitObservable();
        }

        /// <summary>
        /// 前のシーンに遷移
        /// </summary>
        public void MovePreviousScene()
        {
            this.TransitionUseCase.Transition(SceneName.CharacterSelect.GetFullQualifiedSceneName());
        }

        public class Factory
            : DefaultPresenterFactory<PhotographyPresenter>
        {
            protected override void Initialize(PhotographyPresenter instance)
            {
                // Every use case the presenter reads is created here after base.Initialize.
                // Without the ClerkUseCase and PhotographyUseCase assignments, IsMan and the
                // subject getters would fail.
                base.Initialize(instance);
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Photography, Photography>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.RuntimePermissionUseCase = new RuntimePermissionUseCase.Factory().Create();
                instance.PhotographyUseCase = new PhotographyUseCase.Factory().Create();
                instance.ClerkUseCase = new ClerkUseCase.Factory().Create();
            }
        }
    }
}
