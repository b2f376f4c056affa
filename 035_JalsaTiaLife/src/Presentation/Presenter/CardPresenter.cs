/*
 * Runs the card list scene. It starts background music, reports which cards are unlocked from
 * saved rewards, goes back to the stamp scene on back, and opens the card detail scene additively
 * when a card is tapped. The factory builds every use case and then calls Initialize, which loads
 * reward data so IsLalapiCardUnlocked answers from stored state. OnTapCard stores the tapped index
 * before loading Card_Detail so the detail scene can read it. The load and unload observables let
 * the view react when the detail scene appears or goes away.
 */
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using CAFU.Routing.Domain.Model;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Life.Presentation.Presenter.Component;
using JalsaTia.Life.Domain.UseCase;
using JalsaTia.Life.Data.Entity;
using JalsaTia.Life.Application.Enumerate;

namespace JalsaTia.Life.Presentation.Presenter
{
    public partial class CardPresenter : IBackButtonPresenter, IMusicPresenter<MusicName>, ITimelinePresenter<TimelineName.Card, TimelineEntity.Card>, IFirebaseAnalyticsPresenter
    {
        #region IBackButtonPresenter

        /// <summary>
        /// Back starts enabled. Callers may switch it off through the setter.
        /// </summary>
        public bool ButtonBackEnabled { get; set; } = true;

        #endregion

        #region Property

        /// <summary>
        /// Not read in this file. The factory uses it to get the rewards repository.
        /// </summary>
        private IKeyValueUseCase KeyValueUseCase { get; set; }

        /// <summary>
        /// Gets the music use case.
        /// </summary>
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        /// <summary>
        /// Gets the timeline use case.
        /// </summary>
        public ITimelineUseCase<TimelineName.Card, TimelineEntity.Card> TimelineUseCase { get; private set; }

        private TransitionUseCase TransitionUseCase { get; set; }

        private IRoutingUseCase RoutingUseCase { get; set; }

        private ILalapiCardUseCase LalapiCardUseCase { get; set; }

        private IRewardUseCase RewardUseCase { get; set; }

        private IShowLalapiCardUseCase ShowLalapiCardUseCase { get; set; }

        #endregion

        #region IFirebaseAnalyticsPresenter

        public string AnalyticsSceneName => "card";

        #endregion

        #region Property (Published)

        public bool IsCardDetailLoaded
        {
            get
            {
                // Asks routing on every read, so the value follows the detail scene's current load
                // state.
                return RoutingUseCase.HasLoaded(SceneName.Card_Detail);
            }
        }

        #endregion

        #region Method

        public void StartScene()
        {
            this.PlayMusic(MusicName.BgmMain, true, true);
        }

        public bool IsLalapiCardUnlocked(int index)
        {
            // Answers from the reward data that Initialize loaded.
            return RewardUseCase.IsUnlocked(index);
        }

        public void OnTapButtonBack()
        {
            // スタンプショップ画面に戻る。
            TransitionUseCase.Transition(SceneName.Stamp.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// ラ・ラッピのカードページでのタップの制御
        /// </summary>
        /// <param name="index">index</param>
        public void OnTapCard(int index)
        {
            // Set before LoadScene, because the detail presenter reads this Index when it fetches
            // its card.
            ShowLalapiCardUseCase.Index = index;

            // Additive loading keeps this card scene loaded under the detail scene.
            RoutingUseCase.LoadScene(SceneName.Card_Detail, LoadSceneMode.Additive);
        }

        #region RoutingUseCase

        /// <summary>
        /// CardDetailシーン追加のイベントを監視
        /// </summary>
        public IObservable<Unit> OnLoadCardDetailSceneAsObservable()
        {
            // AsUnitObservable drops the routing payload, leaving only the fact that Card_Detail
            // was loaded.
            return RoutingUseCase.OnLoadSceneAsObservable(SceneName.Card_Detail).AsUnitObservable();
        }

        /// <summary>
        /// CardDetailシーン削除のイベントを監視
        /// </summary>
        public IObservable<Unit> OnUnloadCardDetailSceneAsObservable()
        {
            return RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Card_Detail).AsUnitObservable();
        }

        #endregion

        #endregion

        #region Function

        private void Initialize()
        {
            // Loads saved rewards so the unlock checks reflect stored progress.
            RewardUseCase.Load();
        }

        #endregion
    }
}
