/*
 * Runs a stethoscope hunt. Load picks one tap candidate at random as the correct spot, and Start
 * plays the intro timeline and allows control once it stops. PlayAuscultationTimeline plays the
 * found or lost timeline that matches the tapped object's index. A miss allows control again when
 * its timeline stops. A hit plays the character's clear timeline next and then transitions to the
 * injection scene. TapCandidates, FindTimelines and LostTimelines are read in parallel by index,
 * so their orders must match.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Soltadex.Application.Enumerates;
using static JalsaTia.Soltadex.Data.Entity.TimelineEntity;
using JalsaTia.Soltadex.Util;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Playables;
using UniRx;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
    /// <summary>
    /// The fields below are public and are read by index, and Load needs TapCandidates to be filled
    /// before it picks the correct index.
    /// </summary>
    public class ExamAuscultationPresenter : IButtonTransitionPresenter, ITimelinePresenter<TimelineName.ExamAuscultation, ExamAuscultation>, IAnalyticsPresenter
    {
        /// <summary>
        /// 操作が可能かどうか
        /// </summary>
        public bool IsControllable;
        /// <summary>
        /// 聴診器が当たり判定
        /// </summary>
        public List<GameObject> TapCandidates;
        /// <summary>
        /// 正解の聴診
        /// </summary>
        public List<TimelineName.ExamAuscultation> FindTimelines;
        /// <summary>
        /// 不正解の聴診
        /// </summary>
        public List<TimelineName.ExamAuscultation> LostTimelines;
        /// <summary>
        /// 正解のインデックス
        /// </summary>
        int _correctIndex;
        /// <summary>
        /// 担当するユースケース
        /// </summary>
        public TransitionUseCase TransitionUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.ExamAuscultation, ExamAuscultation> TimelineUseCase { get; private set; }

        public string AnalyticsSceneName => "exam_auscultation";

        public void Load()
        {
            FirebaseAnalytics<Util.FirebaseAnalytics>.Instance.LogEventShow(AnalyticsSceneName);
            // The int overload of Random.Range excludes its maximum, so with 3 candidates the
            // result is 0, 1 or 2.
            _correctIndex = UnityEngine.Random.Range(0, TapCandidates.Count);
        }

        public void Start()
        {
            var show = this.GetPlayableDirector(TimelineName.ExamAuscultation.Show);
            show.OnBehaviourStopAsObservable()
                .Take(1)
                .Subscribe(_ => IsControllable = true);
            show.Play();
        }
        /// <summary>
        /// 聴診器を移動したタイムラインを再生します
        /// </summary>
        /// <param name="gameObject">ゲームオブジェクト</param>
        public void PlayAuscultationTimeline(GameObject gameObject)
        {
            // Cleared before anything plays. On a miss a stop sets it back, but on a hit nothing
            // here sets it back, so control stays off until the scene changes.
            IsControllable = false;
            var isCorrect = GetIsCorrect(gameObject);
            var timelineName = GetGuideTapTimeline(gameObject, isCorrect);
            var timeline = this.GetPlayableDirector(timelineName);
            if (!isCorrect)
            {
                // The miss is logged before playback, with item 0.
                OnTapped(false);
                // タイムライン終了時に当たり判定を戻す
                timeline.OnBehaviourStopAsObservable()
                    .Take(1)
                    .Subscribe(_ => IsControllable = true);
            }
            else
            {
                OnTapped(true);
                // Only a saved value of 2 picks ClearBoy, and any other value, including the
                // default 0, picks ClearGirl.
                var isBoy = PlayerPrefs.GetInt(Constants.SelectedCharacterSavePath) == 2;
                var clearTimelineName = isBoy ? TimelineName.ExamAuscultation.ClearBoy : TimelineName.ExamAuscultation.ClearGirl;
                var clearTimelineDirector = this.GetPlayableDirector(clearTimelineName);
                // タイムライン終了時に遷移する
                clearTimelineDirector.OnBehaviourStopAsObservable()
                       .Take(1)
                       .Subscribe(_ => FinishScene());
                // タイムライン終了時にクリアのタイムラインを再生する
                timeline.OnBehaviourStopAsObservable()
                       .Take(1)
                       .Subscribe(_ => clearTimelineDirector.Play());
            }
            // 聴診器に応じたタイムラインを再生する
            timeline.Stop();
            // Every subscription above is attached before this playback starts.
            timeline.Play();

        }
        /// <summary>
        /// 次のシーンに遷移する
        /// </summary>
        void FinishScene()
        {
            TransitionUseCase.Transition(SceneName.Injection.GetFullQualifiedSceneName());
        }
        /// <summary>
        /// ゲームオブジェクトに応じた聴診タイムラインを返します
        /// </summary>
        TimelineName.ExamAuscultation GetGuideTapTimeline(GameObject gameObject, bool isCorrect)
        {
            // FindIndex returns -1 for an object that is not in the list. ElementAtOrDefault
            // returns the enum's zero value for -1 or for an index past the end, so for example
            // tapping candidate 2 on a miss plays LostTimelines[2] if it exists.
            var index = TapCandidates.FindIndex(t => t == gameObject);
            var timelines = isCorrect ? FindTimelines : LostTimelines;
            return timelines.ElementAtOrDefault(index);
        }
        /// <summary>
        /// 聴診器が該当しているものかを判定する
        /// </summary>
        bool GetIsCorrect(GameObject gameObject)
        {
            // _correctIndex is never negative, so an object missing from TapCandidates (index -1)
            // is always judged incorrect.
            var index = TapCandidates.FindIndex(t => t == gameObject);
            return index == _correctIndex;
        }

        /// <summary>
        /// シーンをタップしたと報告する
        /// </summary>
        public void OnTapped(bool isFound)
        {
            // The result is logged as the "item" parameter, with 1 for found and 0 for missed,
            // widened to long.
            var item = isFound ? 1 : 0;
            FirebaseAnalytics<Util.FirebaseAnalytics>.Instance.LogEventTap(AnalyticsSceneName, "guide_tap", new FirebaseAnalytics<Util.FirebaseAnalytics>.Parameter("item", (long)item));
        }

        #region "factory"
        public class Factory : DefaultPresenterFactory<ExamAuscultationPresenter>
        {
            protected override void Initialize(ExamAuscultationPresenter instance)
            {
                base.Initialize(instance);
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.ExamAuscultation, ExamAuscultation>.Factory().Create();
            }
        }
        #endregion
    }
}
