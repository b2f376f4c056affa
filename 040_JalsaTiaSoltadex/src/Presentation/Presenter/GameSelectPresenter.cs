/*
 * Runs the game-select scene. Load logs a show event. Start stores the normal game mode in
 * PlayerPrefs and plays the Show timeline. OnButtonTapped records tap events under the same
 * analytics scene name. The nested Factory creates the transition and timeline use cases that
 * these steps rely on.
 */
using UniRx;
using UnityEngine;
using UnityEngine.Playables;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Utility;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Data.Entity;
using JalsaTia.Soltadex.Util;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
    /// <summary>
    /// GameSelectステート
    /// </summary>
    public class GameSelectPresenter : IButtonTransitionPresenter, IPresenter, ITimelinePresenter<TimelineName.GameSelect, TimelineEntity.GameSelect>, IAnalyticsPresenter
    {
        /// <summary>
        /// TransitionUseCase
        /// </summary>
        public TransitionUseCase TransitionUseCase { get; private set; }

        /// <summary>
        /// Timeline
        /// </summary>
        public ITimelineUseCase<TimelineName.GameSelect, TimelineEntity.GameSelect> TimelineUseCase { get; private set; }

        /// <summary>
        /// AnalyticsSceneName
        /// </summary>
        public string AnalyticsSceneName => "game_select";

        /// <summary>
        /// Load
        /// </summary>
        public void Load()
        {
            // Loading here only logs analytics; this presenter loads no avatar data.
            FirebaseAnalytics.Instance.LogEventShow(AnalyticsSceneName);
        }

        /// <summary>
        /// Start
        /// </summary>
        public void Start()
        {
            //exam→ "result" GameMode は1, %EnterStaqmpNameScene 診察選択肢は2→ “result” GameMode は2, %EnterStaqmpNameScene 診察選択肢は3→ “result” GameMode 3, %EnterStaqmpNameScene
            PlayerPrefs.SetInt(Constants.GameModeSavePath, (int)GameMode.Nomal);
            // PlayerPrefs.Save writes the pending game mode to disk at once instead of when the
            // application quits, so the reset value survives even if the app stops later.
            PlayerPrefs.Save();

            // The Show timeline plays only after the game mode has been reset, and nothing here
            // subscribes to its stop.
            GetShowDirector().Play();
        }

        /// <summary>
        /// ShowDirector
        /// </summary>
        /// <returns>PlayableDirector</returns>
        public PlayableDirector GetShowDirector()
        {
            // The director is looked up by TimelineName.GameSelect.Show through the
            // TimelineUseCase that the Factory assigned.
            return this.GetPlayableDirector(TimelineName.GameSelect.Show);
        }
        /// <summary>
        /// ボタンが押された時
        /// </summary>
        public void OnButtonTapped(string itemName)
        {
            // Logs the tapped item's name with the scene name; the handler does not itself start a
            // transition.
            FirebaseAnalytics.Instance.LogEventTap(AnalyticsSceneName, itemName);
        }

        /// <summary>
        /// Factory
        /// </summary>
        public class Factory : DefaultPresenterFactory<GameSelectPresenter>
        {
            /// <summary>
            /// Factory
            /// </summary>
            public Factory() {}

            protected override void Initialize(GameSelectPresenter instance)
            {
                // Base setup runs before the transition and timeline use cases are created.
                base.Initialize(instance);
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.GameSelect, TimelineEntity.GameSelect>.Factory().Create();
            }
        }
    }
}
