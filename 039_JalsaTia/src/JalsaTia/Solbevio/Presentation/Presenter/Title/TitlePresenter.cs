/*
 * Drives the title screen: the nested Factory builds the transition, music, routing, advertise,
 * banner, timeline and pavilion loader use cases, and the public methods turn button taps into
 * scene changes. The start button moves to the PlayerSelect scene, while the pavilion button stops
 * the music before loading the common pavilion main menu. The parents' scene is loaded additively
 * over the title, and its unload is exposed as an observable so the title can react when it
 * closes. LoadedAdditiveScene tells whether that scene or the advertise scene is still loaded.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Solbevio.Application.Enumerates;
using static JalsaTia.Solbevio.Application.Enumerates.TimelineName;
using UniRx;
using UnityEngine;
using TitleTimelineName = JalsaTia.Solbevio.Application.Enumerates.TimelineName.Title;
using TitleEntity = JalsaTia.Solbevio.Data.Entity.TimelineEntity.Title;

namespace JalsaTia.Solbevio.Presentation.Presenter.Title {
    public class TitlePresenter : IButtonTransitionPresenter, IMusicPresenter<MusicName>,
                                  ITimelinePresenter<TitleTimelineName, TitleEntity>,
                                  ITitleAdvertiseLoadablePresenter, IParentalGateControllablePresenter {
        public class Factory : DefaultPresenterFactory<TitlePresenter> {
            protected override void Initialize(TitlePresenter instance) {
                base.Initialize(instance);

                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.AdvertiseUseCase = new TitleAdvertiseUseCase.Factory().Create();
                instance.BannerUseCase = new BannerUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TitleTimelineName, TitleEntity>.Factory().Create();
                instance.PavilionLoaderUseCase = new PavilionLoaderUseCase.Factory().Create();
            }
        }

#region ICommonPgTransitionPresenter

        public TransitionUseCase TransitionUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }

#endregion

#region IMusicPresenter

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

#endregion

#region ICommonAdvertisePresenter

        public ITitleAdvertiseUseCase AdvertiseUseCase { get; private set; }
        public IBannerUseCase BannerUseCase { get; private set; }

#endregion

#region ICommonTimelinePresenter

        public ITimelineUseCase<TitleTimelineName, TitleEntity> TimelineUseCase { get; private set; }

#endregion

#region ICommonPgPavilionLoaderPresenter

        /// <summary>
        /// Kept private because only OnTapButtonPavilion uses it.
        /// </summary>
        IPavilionLoaderUseCase PavilionLoaderUseCase { get; set; }
        #endregion
        /// <summary>
        /// 親用シーンのロード。
        /// </summary>
        public void LoadTitleParentsScene() {
            // Additive mode keeps the title scene loaded underneath, so it is still there after
            // the parents' scene unloads.
            RoutingUseCase.LoadScene(SceneName.Title_Parents.ToFullQualifiedName(), UnityEngine.SceneManagement.LoadSceneMode.Additive);
        }

        /// <summary>
        /// 親用シーンが削除された際の
        /// イベントシーケンスの流れを、オブザーバブルの形に変換して返す。
        /// </summary>
        /// <returns>オブザーバブル</returns>
        public IObservable<Unit> OnUnloadTitleParentsSceneAsObservable() {
            // AsUnitObservable drops the routing payload, so subscribers get a Unit for each
            // unload of the Title_Parents scene.
            return RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Title_Parents.ToFullQualifiedName()).AsUnitObservable();

        }
        /// <summary>
        /// スタートボタンを押した際の処理。
        /// </summary>
        public void OnTapButtonStart() {
            TransitionUseCase.Transition(SceneName.PlayerSelect.ToFullQualifiedName());
        }

        /// <summary>
        /// パビリオンボタンを押した際の処理。
        /// </summary>
        public void OnTapButtonPavilion() {
            // The music is stopped before the pavilion loader takes over.
            this.StopMusic();
            PavilionLoaderUseCase.Load(ProjectName.Common_PavilionMainMenuScene);
        }

        /// <summary>
        /// 追加シーンがロードされているかどうかを返却。
        /// </summary>
        /// <returns><c>true</c>, 追加シーンがロードされている場合, <c>false</c> それ以外.</returns>
        public Boolean LoadedAdditiveScene() {
            // The advertise scene is checked by the literal name Common_TitleAdvertise, while the
            // parents' scene is checked by its enum name; if either is loaded, this returns true.
            return RoutingUseCase.HasLoaded("Common_TitleAdvertise") || RoutingUseCase.HasLoaded(SceneName.Title_Parents.ToFullQualifiedName());
        }


    }
}
