/*
 * Drives the injection screen as a chain of timelines gated by two flags. Start saves game mode 2
 * and plays the Show timeline, whose first stop sets CanDragSheet. PlayInjection plays the
 * Injection timeline and sets CanTapSyringe when it stops. PlayClearTimeline clears that flag,
 * plays the Clear timeline and, on its stop, moves to one of two scenes chosen at random.
 * Analytics events all go out under the scene name "injection".
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Data.Entity;
using JalsaTia.Soltadex.Util;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Playables;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
    /// <summary>
    /// 採血・注射 画面
    /// </summary>
    public class InjectionPresenter :
        IButtonTransitionPresenter,
        ITimelinePresenter<TimelineName.Injection, TimelineEntity.Injection>,
        IAnalyticsPresenter
    {
        public class Factory : DefaultPresenterFactory<InjectionPresenter>
        {
            /// <summary>
            /// Base initialization runs first, then the instance gets its transition and timeline
            /// use cases; the private setters leave this factory as the only place that assigns
            /// them.
            /// </summary>
            protected override void Initialize(InjectionPresenter instance)
            {
                base.Initialize(instance);
                instance.TransitionUseCase =
                    new TransitionUseCase.Factory().Create();

                instance.TimelineUseCase =
                    new TimelineUseCase<TimelineName.Injection, TimelineEntity.Injection>.Factory().Create();
            }
        }

        public TransitionUseCase TransitionUseCase { get; private set; }

        /// <summary>
        /// 注射器の頭菌アニメ
        /// </summary>
        public List<Animator> BacteriaAnimators;

        /// <summary>
        /// ドラッグ終了通知
        /// </summary>
        public readonly Subject<Unit> EndDisinfectionSubject = new Subject<Unit>();

        /// <summary>
        /// 菌ドラッグ可能か
        /// </summary>
        public bool CanDragSheet;

        /// <summary>
        /// Becomes true only after the Injection timeline finishes, and goes back to false as soon
        /// as PlayClearTimeline starts, so it is open only between those two points.
        /// </summary>
        public bool CanTapSyringe;

        public ITimelineUseCase<TimelineName.Injection, TimelineEntity.Injection> TimelineUseCase { get; private set; }


        public string AnalyticsSceneName => "injection";

        private readonly List<SceneName> _candidateSceneNames = new List<SceneName>()
        {
            SceneName.BloodVessel,
            SceneName.Intestine,
        };

        public void Load()
        {
            FirebaseAnalytics.Instance.LogEventShow(AnalyticsSceneName);
        }

        public void Start()
        {
            // メニュー画面で選択されたモードを保存(2:注射のアニメーションを実行)
            PlayerPrefs.SetInt(Constants.GameModeSavePath, 2);
            // Save writes the mode to disk now rather than at quit; IntestinePresenter later reads
            // this value to choose between the Message and Result scenes.
            PlayerPrefs.Save();

            var showDirector = this.GetPlayableDirector(TimelineName.Injection.Show);
            // Take(1) handles only the first stop of the Show timeline and then ends the
            // subscription, so later stops of the same director are ignored by this handler.
            showDirector.OnBehaviourStopAsObservable()
                .Take(1)
                .Subscribe(_ =>
                {
                    CanDragSheet = true;
                });
            showDirector.Play();
        }

        /// <summary>
        /// 菌のアニメーションを再生
        /// </summary>
        /// <param name="trigger">トリガー名</param>
        /// <param name="analyticsParam">アナリティクス送信用のパラメータ</param>
        public void PlayBacteriaAnimation(string trigger, string analyticsParam)
        {
            // The analytics event goes out before any trigger is set, with analyticsParam as its
            // item value.
            OnChangeBacteria(analyticsParam);
            foreach (var animator in BacteriaAnimators)
            {
                animator.SetTrigger(trigger);
            }
        }

        public void PlayInjection()
        {
            var showDirector = this.GetPlayableDirector(TimelineName.Injection.Injection);
            showDirector.OnBehaviourStopAsObservable()
                .Take(1)
                .Subscribe(_ => { CanTapSyringe = true; });
            showDirector.Play();
        }

        public void PlayClearTimeline()
        {
            // The flag is cleared before the Clear timeline plays, so the syringe cannot be tapped
            // again while it runs.
            CanTapSyringe = false;
            var showDirector = this.GetPlayableDirector(TimelineName.Injection.Clear);
            showDirector.OnBehaviourStopAsObservable()
                .Take(1)
                .Subscribe(_ => { FinishScene(); });
            showDirector.Play();
        }

        private void FinishScene()
        {
            // ランダムで遷移先を決定
            var index = Random.Range(0, _candidateSceneNames.Count);
            // Random.Range with ints excludes the upper bound, so with two candidates index is 0
            // or 1, choosing BloodVessel or Intestine with equal odds.
            var sceneName = _candidateSceneNames[index].GetFullQualifiedSceneName();
            TransitionUseCase.Transition(sceneName);
        }

        /// <summary>
        /// 頭菌をタップした時のアナリティクス送信
        /// </summary>
        /// <param name="itemName">クリックされたボタン</param>
        public void OnChangeBacteria(string itemName)
        {
            // The tapped item is sent as a single "item" parameter on a show event for this scene.
            FirebaseAnalytics.Parameter[] parameters =
            {
                new FirebaseAnalytics.Parameter("item", itemName)
            };
            FirebaseAnalytics.Instance.LogEventShow(this.AnalyticsSceneName, parameters);
        }

        public void OnGuideTapped()
        {
            FirebaseAnalytics.Instance.LogEventTap(this.AnalyticsSceneName, "guide_tap");
        }
    }
}
