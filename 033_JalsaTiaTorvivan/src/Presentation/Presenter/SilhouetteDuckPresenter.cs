/*
 * Controls the duck silhouette scene. It can return to the menu, move on to the wash scene picked
 * by WashSceneUseCase, fetch playable directors for the current or last timeline of the sequence,
 * and report when the shared dialog scene has unloaded. The director getters rely on extension
 * methods called on the presenter, resolving a timeline name before the director. The nested
 * factory builds every use case, and nothing else in the class assigns them.
 */
using CAFU.Core.Presentation.Presenter;
using System;
using CAFU.Core.Utility;
using UniRx;
using CAFU.Core.Extensions.UniRx;
using CAFU.Music.Domain.UseCase;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Data.Entity;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Torvivan.Domain.UseCase;
using UnityEngine.Playables;

namespace JalsaTia.Torvivan.Presentation.Presenter
{
    public class SilhouetteDuckPresenter : IMusicPresenter<MusicName>
        , ITimelinePresenter<TimelineName.SilhouetteDuck, TimelineEntity.SilhouetteDuck>
        , ITimelineSequencePresenter<TimelineName.SilhouetteDuck>
        , IDialogControllablePresenter
    {

        #region private field
        #endregion
        #region public property


        /// <summary>
        /// This and WashSceneUseCase have no access modifier and are therefore private, reachable
        /// only from this class and its factory.
        /// </summary>
        TransitionUseCase TransitionUseCase { get; set; }

        WashSceneUseCase WashSceneUseCase { get; set; }

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        public IRoutingUseCase RoutingUseCase { get; private set; }

        public ITimelineUseCase<TimelineName.SilhouetteDuck, TimelineEntity.SilhouetteDuck> TimelineUseCase { get; private set; }

        public TimelineSequenceUseCase<TimelineName.SilhouetteDuck> TimelineSequenceUseCase { get; private set; }

        #endregion
        #region ITimelineSequencePresenter
        public PlayableDirector GetCurrentPlayableDirector()
        {
            // Resolves the current timeline name from the sequence, then asks for the director
            // tied to that name.
            return this.GetPlayableDirector(this.GetCurrentTimelineName());
        }

        public PlayableDirector GetLastPlayableDirector()
        {
            // Mirrors the current-director getter, but starts from the last timeline name instead.
            return this.GetPlayableDirector(this.GetLastTimelineName());
        }

        #endregion


        #region import method

        /// <summary>
        /// メニューへ遷移
        /// </summary>
        public void TransitionToMenu()
        {
            TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }
        
        /// <summary>
        /// 次シーンへ遷移
        /// </summary>
        public void TransitionToNextScene()
        {
            // The use case chooses the wash scene, and only its fully qualified name reaches the
            // transition.
            TransitionUseCase.Transition(GetRandomWashSceneName().GetFullQualifiedSceneName());
        }

        SceneName GetRandomWashSceneName()
        {
            return WashSceneUseCase.GetRandomWashSceneName();
        }
        
        
        /// <summary>
        /// 共通ダイアログシーンのアンロード完了時に発行
        /// </summary>
        /// <returns></returns>
        public IObservable<Unit> OnUnloadCommonDialogSceneAsObservable()
        {
            // The literal must equal the dialog scene's name for the stream to fire. The unload
            // value is replaced with Unit.
            return RoutingUseCase.OnUnloadSceneAsObservable("Common_Dialog").AsUnitObservable();
        }


        #endregion
        #region factory

        public class Factory : DefaultPresenterFactory<SilhouetteDuckPresenter>
        {
            protected override void Initialize(SilhouetteDuckPresenter instance)
            {
                // Runs the base setup first, then creates one use case per property, each from a
                // freshly constructed factory.
                base.Initialize(instance);
                
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.SilhouetteDuck, TimelineEntity.SilhouetteDuck>.Factory().Create();

                // UseCase
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.TimelineSequenceUseCase = new TimelineSequenceUseCase<TimelineName.SilhouetteDuck>.Factory().Create();
                instance.WashSceneUseCase = new WashSceneUseCase.Factory().Create();
            }
        }
        #endregion
    }
}
