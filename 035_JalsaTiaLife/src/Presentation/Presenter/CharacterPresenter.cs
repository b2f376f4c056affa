/*
 * Runs the character select scene. It plays music and the show timeline, and activates the
 * EventActivator singleton when that timeline stops. It also lets the player pick a character type
 * and moves to the title, subject or reward stamp scenes. Initialize, called by the factory,
 * resets the character choice, the store timeline state and the unlocked card, then loads points
 * and rewards. In debug builds, each point change after the first rebuilds the unlocked rewards
 * from zero, one card per 5 points capped at REWARDS_COUNT, and saves them.
 */
using System;
using System.Linq;
using UniRx;
using UnityModule;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Playables;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using CAFU.Point.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Point.Domain.UseCase;
using CAFU.Generics.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using JalsaTia.Life.Presentation.Presenter.Component;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Life.Domain;
using JalsaTia.Life.Domain.UseCase;
using JalsaTia.Life.Data.Entity;
using JalsaTia.Life.Application.Enumerate;

namespace JalsaTia.Life.Presentation.Presenter
{
    public partial class CharacterPresenter : IBackButtonPresenter, IMusicPresenter<MusicName>, IPointPresenter, ITimelinePresenter<TimelineName.Character, TimelineEntity.Character>, IFirebaseAnalyticsPresenter
    {
        /// <summary>
        /// Holds the debug point subscription so the finalizer can dispose it. It stays null in
        /// non-debug builds.
        /// </summary>
        IDisposable DisposableGetPoint;

        #region IBackButtonPresenter

        public bool ButtonBackEnabled { get; set; } = true;

        #endregion

        #region Property

        private IKeyValueUseCase KeyValueUseCase { get; set; }

        /// <summary>
        /// Gets the music use case.
        /// </summary>
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        /// <summary>
        /// Gets the point use case.
        /// </summary>
        public IPointUseCase PointUseCase { get; private set; }

        private IRewardUseCase RewardUseCase { get; set; }

        /// <summary>
        /// Gets the timeline use case.
        /// </summary>
        public ITimelineUseCase<TimelineName.Character, TimelineEntity.Character> TimelineUseCase { get; private set; }

        private TransitionUseCase TransitionUseCase { get; set; }

        private ICharacterTypeUseCase CharacterTypeUseCase { get; set; }

        private ISingletonGenericStateUseCase<TimelineName.Store> StoreShowTimelineStateUseCase { get; set; }

        private IUnlockedCardUseCase UnlockedCardUseCase { get; set; }

        #endregion

        #region IFirebaseAnalyticsPresenter

        public string AnalyticsSceneName => "character";

        #endregion

        #region IAvatarPresenter

        /// <summary>
        /// Read live from the use case, so it reflects the latest SelectCharacterType call.
        /// </summary>
        public CharacterType CharacterType => CharacterTypeUseCase.CurrentCharacterType;

        #endregion

        #region Method

        public void StartScene()
        {
            this.PlayMusic(MusicName.BgmMain, true, true);

            // The show timeline starts playing here.
            StartObservingShowTimelineFinished();
            // Does nothing outside debug builds.
            StartObservingGetPoint();
        }

        private void StartObservingShowTimelineFinished()
        {
            var director = this.GetPlayableDirector(TimelineName.Character.Show);
            // This subscription is not limited to one event, so every stop of this director calls
            // Activate again.
            director.OnBehaviourStopAsObservable().Subscribe(_ =>
            {
                Singleton<EventActivator>.Instance.Activate();
            });
            director.Play();
        }

        // デバッグビルドの時のみ　カードアンロック
        private void StartObservingGetPoint() {
            // Unity's development-build flag. In release builds no point subscription is made.
            if(!Debug.isDebugBuild) {
                return;
            }

            // Skip(1) ignores the first value the observable emits, so only later emissions start
            // an unlock pass.
            DisposableGetPoint = this.GetPointAsObservable().Skip(1).Subscribe(this.OnUpdatePoint);
        }

        private void OnUpdatePoint(int point)
        {
            // Clears the unlocks first, so the count below rebuilds them from zero rather than
            // adding to what was loaded.
            RewardUseCase.Reset();

            // Uses the stored total from GetPoint, not the point argument. For example, 12 points
            // gives 12 / 5 = 2 cards, and 4 points gives 0.
            int cardUnlockPoint = this.GetPoint() / 5;
            // Caps the unlocks at the number of rewards. With REWARDS_COUNT 10 and 60 points, 12
            // is cut to 10.
            int count = Math.Min (cardUnlockPoint, Constants.REWARDS_COUNT);
            for (int i = 0; i < count; i++) {
                // Each Unlock result overwrites UnlockedCard, so the last one returned is kept.
                // With a count of 0 the loop does not run and UnlockedCard keeps its previous
                // value.
                UnlockedCardUseCase.UnlockedCard = RewardUseCase.Unlock ();
            }

            // Saves the rebuilt unlock set.
            RewardUseCase.Save();
        }

        public void OnTapButtonBack()
        {
            // タイトル画面に戻る。
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        public void SelectCharacterType(CharacterType characterType)
        {
            CharacterTypeUseCase.SelectCharacterType(characterType);
        }

        public IObservable<CharacterType> OnSelectCharacterType()
        {
            return CharacterTypeUseCase.OnSelectCharacterType();
        }

        public void PerformTransitionToStore()
        {
            // Despite the method name, this goes to the Subject scene.
            TransitionUseCase.Transition(SceneName.Subject.GetFullQualifiedSceneName());
        }

        public void PerformTranstionToRewardStamp() {
            TransitionUseCase.Transition(SceneName.RewardStamp.GetFullQualifiedSceneName());
        }

        #endregion

        #region Function

        private void Initialize()
        {
            // Starts each visit with no character chosen.
            CharacterTypeUseCase.SelectCharacterType(CharacterType.None);

            // Resets the shared store timeline state to ShowOnce.
            StoreShowTimelineStateUseCase.Change(TimelineName.Store.ShowOnce, false);

            // Clears any card recorded on an earlier visit.
            UnlockedCardUseCase.UnlockedCard = JalsaTia.Life.Domain.UseCase.UnlockedCardUseCase.UNLOCKED_CARD_NONE;

            // Loads the stored points, which OnUpdatePoint reads through GetPoint.
            this.LoadPoint();

            // Loads saved rewards, which OnUpdatePoint then resets and saves.
            RewardUseCase.Load ();
        }

        /// <summary>
        /// The finalizer releases the debug subscription. The null-conditional covers builds where
        /// it was never created.
        /// </summary>
        ~CharacterPresenter()
        {
            DisposableGetPoint?.Dispose();
        }
        #endregion
    }
}
