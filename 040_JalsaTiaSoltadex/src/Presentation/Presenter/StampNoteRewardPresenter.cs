/*
 * Shows the stamp reward scene that StampNotePresenter loads on top of the stamp note. Start reads
 * the stamp count saved by that presenter, finds the highest threshold the count reaches, logs it
 * and plays the matching Show timeline. It then watches the Hide timeline. FinishScene plays Hide,
 * and each time Hide stops, FinishedScene unloads this scene and activates the EventActivator
 * singleton. The Factory fills the thresholds, so Start must only run on an instance the Factory
 * has initialized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Soltadex.Application.Enumerates;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Playables;
using UnityModule;
using CAFU.Routing.Domain.UseCase;
using static JalsaTia.Soltadex.Data.Entity.TimelineEntity;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using static JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Soltadex.Util.FirebaseAnalytics>;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
    public class StampNoteRewardPresenter :
        IButtonTransitionPresenter,
        ITimelinePresenter<TimelineName.StampNoteReward, Data.Entity.TimelineEntity.StampNoteReward>,
        IAnalyticsPresenter
    {
        public TransitionUseCase TransitionUseCase { get; private set; }

        public ITimelineUseCase<TimelineName.StampNoteReward, Data.Entity.TimelineEntity.StampNoteReward> TimelineUseCase { get; private set; }

        private IRoutingUseCase RoutingUseCase { get; set; }

        public string AnalyticsSceneName => "stamp_note_reward";

        private readonly List<TimelineName.StampNoteReward> _timelineNames;

        public StampNoteRewardPresenter()
        {
            // Ordered to match the falling thresholds: index 0, the highest limit, pairs with
            // Show3.
            _timelineNames = new List<TimelineName.StampNoteReward>
            {
                TimelineName.StampNoteReward.Show3,
                TimelineName.StampNoteReward.Show2,
                TimelineName.StampNoteReward.Show1
            };
        }

        public void Start()
        {
            var playableDirector = GetPlayableDirectorByStampCount();

            // Unity's object-to-bool test skips Play when the lookup yields no live director.
            if (playableDirector)
            {
                playableDirector.Play();
            }

            // This subscription has no Take, so every stop of Hide runs FinishedScene. FinishScene
            // only works after Start has set it up.
            this.GetPlayableDirector(TimelineName.StampNoteReward.Hide).OnBehaviourStopAsObservable().Subscribe(_ =>
            {
                FinishedScene();
            });
        }

        /// <summary>
        /// Holds limits that fall from one entry to the next. The Factory fills it after the
        /// constructor runs.
        /// </summary>
        private readonly List<int> _threshold = new List<int>();

        private PlayableDirector GetPlayableDirectorByStampCount()
        {
            var stampsCount = PlayerPrefs.GetInt(Constants.CurrentStampCountSavePath);

            // Finds the first limit the count reaches, which is the highest one. Index 0 means at
            // least Total stamps. If no limit is reached, FindIndex gives -1.
            var index = _threshold.FindIndex(t => stampsCount >= t);

            var parameters = new[]
            {
                new Parameter("count", 3 - index)
            };
            Instance.LogEventShow(AnalyticsSceneName, parameters);

            // When the index is -1 or past the list, ElementAtOrDefault gives the enum's default
            // value instead of throwing.
            var timelineName = _timelineNames.ElementAtOrDefault(index);

            return this.GetPlayableDirector(timelineName);
        }

        public void FinishScene()
        {
            var playableDirector = this.GetPlayableDirector(TimelineName.StampNoteReward.Hide);
            playableDirector.Play();
        }

        private void FinishedScene()
        {
            RoutingUseCase.UnloadScene(SceneName.StampNote_Reward);
            // The scene is unloaded first, and then the shared EventActivator is activated.
            Singleton<EventActivator>.Instance.Activate();
        }

        public class Factory : DefaultPresenterFactory<StampNoteRewardPresenter>
        {
            protected override void Initialize(StampNoteRewardPresenter instance)
            {
                base.Initialize(instance);

                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.StampNoteReward, Data.Entity.TimelineEntity.StampNoteReward>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();

                // Adds Total, then Total minus PerSituation, and so on while the value stays above
                // zero. The falling order is what FindIndex relies on.
                for (var i = Constants.StampNote.Total; i > 0; i -= Constants.StampNote.PerSituation)
                {
                    instance._threshold.Add(i);
                }
            }
        }
    }
}
