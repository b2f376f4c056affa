/*
 * Handles the silhouette menu scene. It forwards a silhouette selection to SilhouetteMenuUseCase
 * and exposes that use case's selection stream. It moves to the main menu or to one of four fixed
 * silhouette game scenes, and reports when the shared dialog scene unloads. Every transition
 * passes a scene's fully qualified name to the transition use case. Unlike the game presenters, it
 * has no timeline-sequence or wash-scene use case, so the scene it leaves for is always one of the
 * named constants.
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

namespace JalsaTia.Torvivan.Presentation.Presenter
{

    public class SilhouetteMenuPresenter : IMusicPresenter<MusicName>
        , ITimelinePresenter<TimelineName.SilhouetteMenu, TimelineEntity.SilhouetteMenu>
        , IDialogControllablePresenter
    {

        #region private field
        #endregion
        #region public property

        /// <summary>
        /// This is private by default, like TransitionUseCase, and only the nested factory assigns
        /// it.
        /// </summary>
        SilhouetteMenuUseCase SilhouetteMenuUseCase { get; set; }

        TransitionUseCase TransitionUseCase { get; set; }

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        public IRoutingUseCase RoutingUseCase { get; private set; }

        public ITimelineUseCase<TimelineName.SilhouetteMenu, TimelineEntity.SilhouetteMenu> TimelineUseCase { get; private set; }
        #endregion
        #region import method

        public void SelectSilhouette()
        {
            // The selection and the stream below both go to the same SilhouetteMenuUseCase
            // instance, so any link between a selection and its notification is kept by that use
            // case.
            SilhouetteMenuUseCase.SelectSilhouette();
        }

        public IObservable<Unit> OnSelectSilhouetteAsObservable()
        {
            return SilhouetteMenuUseCase.OnSelectSilhouetteAsObservable();
        }

        
        /// <summary>
        /// メニューシーンに遷移
        /// </summary>
        public void TransitionToMenu()
        {
            TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }
        
        /// <summary>
        /// シルエットロト ドッグシーンに遷移
        /// </summary>
        public void TransitionToSilhouetteDog()
        {
            // The four silhouette transitions differ only in their SceneName constant, so adding a
            // scene means adding another method of this form.
            TransitionUseCase.Transition(SceneName.SilhouetteDog.GetFullQualifiedSceneName());
        }
        
        /// <summary>
        /// シルエットロト クラブシーンに遷移
        /// </summary>
        public void TransitionToSilhouetteCrab()
        {
            TransitionUseCase.Transition(SceneName.SilhouetteCrab.GetFullQualifiedSceneName());
        }
        
        /// <summary>
        /// シルエットロト ダックシーンに遷移
        /// </summary>
        public void TransitionToSilhouetteDuck()
        {
            TransitionUseCase.Transition(SceneName.SilhouetteDuck.GetFullQualifiedSceneName());
        }
        
        /// <summary>
        /// シルエットロト ラビットシーンに遷移
        /// </summary>
        public void TransitionToSilhouetteRabbit()
        {
            TransitionUseCase.Transition(SceneName.SilhouetteRabbit.GetFullQualifiedSceneName());
        }
        
        
        /// <summary>
        /// 共通ダイアログシーンのアンロード完了時に発行
        /// </summary>
        /// <returns></returns>
        public IObservable<Unit> OnUnloadCommonDialogSceneAsObservable()
        {
            // Listens for the literal dialog scene name, so the string must match that scene.
            // AsUnitObservable discards the unload value.
            return RoutingUseCase.OnUnloadSceneAsObservable("Common_Dialog").AsUnitObservable();
        }


        #endregion

        #region factory

        public class Factory : DefaultPresenterFactory<SilhouetteMenuPresenter>
        {
            protected override void Initialize(SilhouetteMenuPresenter instance)
            {
                // Base initialization runs first, then five use cases are assigned. The two
                // private ones are reachable because nested types see private members.
                base.Initialize(instance);

                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.SilhouetteMenuUseCase = new SilhouetteMenuUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.SilhouetteMenu, TimelineEntity.SilhouetteMenu>.Factory().Create();

                // UseCase
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
            }
        }
        #endregion
    }
}
