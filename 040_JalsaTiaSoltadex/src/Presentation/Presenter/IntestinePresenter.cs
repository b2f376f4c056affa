/*
 * Runs the intestine stage. StartScene loads the tutorial scene additively, plays the Show
 * timeline once that tutorial has been unloaded, and starts the stopwatch when Show stops. Pause
 * and Resume freeze and restore Unity's time scale together with the stopwatch, and SaveScore logs
 * the elapsed time and stores it in PlayerPrefs. FinishScene plays the Clear timeline and, after
 * it stops, marks the game as played and picks the next scene from the game mode saved earlier,
 * for example by the injection screen.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Point.Domain.UseCase;
using CAFU.Point.Presentation.Presenter;
using CAFU.ResumePause.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Stopwatch.Domain.UseCase;
using CAFU.Stopwatch.Presentation.View;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Data.Entity;
using JalsaTia.Soltadex.Domain.Model;
using JalsaTia.Soltadex.Util;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
    public class IntestinePresenter :
        IButtonTransitionPresenter,
        IStopwatchPresenter,
        IPointPresenter,
        IPausablePresenter,
        ITimelinePresenter<TimelineName.Intestine, TimelineEntity.Intestine>,
        IMusicPresenter<MusicName>,
        IResumePausePresenter,
        IDialogControllablePresenter,
        IAnalyticsPresenter
    {
        public class Factory : DefaultPresenterFactory<IntestinePresenter>
        {
            protected override void Initialize(IntestinePresenter instance)
            {
                // Base initialization runs first; the point use case is bound to the shared
                // key-value save path under the "IntestinePoint" key.
                base.Initialize(instance);
                instance.TransitionUseCase =
                    new TransitionUseCase.Factory().Create();

                instance.StopwatchUseCase =
                    new StopwatchUseCase.Factory().Create();

                instance.PointUseCase =
                    new PointUseCase.Factory().Create(Constants.KeyValueSavePath, "IntestinePoint");

                instance.RoutingUseCase =
                    new RoutingUseCase.Factory().Create();

                instance.TimelineUseCase =
                    new TimelineUseCase<TimelineName.Intestine, TimelineEntity.Intestine>.Factory().Create();

                instance.MusicUseCase =
                    new MusicUseCase<MusicName>.Factory().Create();
            }
        }

        public const int MaxPoint = 8;

        public TransitionUseCase TransitionUseCase { get; private set; }
        public IStopwatchUseCase StopwatchUseCase { get; private set; }
        public IPointUseCase PointUseCase { get; private set; }
        public CAFU.Routing.Domain.UseCase.IRoutingUseCase RoutingUseCase { get; set; }
        public ITimelineUseCase<TimelineName.Intestine, TimelineEntity.Intestine> TimelineUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        public TargetStateModel RingTargetState = new TargetStateModel();

        /// <summary>
        /// Both values come straight from the stopwatch use case, so they reflect the timer's
        /// state, not the time scale.
        /// </summary>
        public bool IsPlaying => StopwatchUseCase.IsPlaying;
        public System.IObservable<bool> IsPlayingAsObservable => StopwatchUseCase.IsPlayingAsObservable;

        public string AnalyticsSceneName => "intestine";

        /// <summary>
        /// シーン開始演出
        /// </summary>
        public void StartScene()
        {
            var fullSceneName = SceneName.Intestine_Tutorial.GetFullQualifiedSceneName();
            var director = this.GetPlayableDirector(TimelineName.Intestine.Show);
            // チュートリアルシーンを追加シーンとして読み込む
            RoutingUseCase.LoadScene(fullSceneName, LoadSceneMode.Additive);
            //チュートリアルシーンのアンロードが終わった後にディレクターを再生する
            RoutingUseCase.OnUnloadSceneAsObservable(fullSceneName)
                .Take(1)
                .Subscribe(_ => director.Play());
            // The stopwatch starts only when Show stops, so time spent in the tutorial and the
            // intro timeline is not counted.
            director.OnBehaviourStopAsObservable()
                .Take(1)
                .Subscribe(_ => Start());
        }

        /// <summary>
        /// シーン終了演出
        /// </summary>
        public void FinishScene()
        {
            var director = this.GetPlayableDirector(TimelineName.Intestine.Clear);
            director.OnBehaviourStopAsObservable()
                .Take(1)
                .Subscribe(_ => FinishedScene());

            director.Play();
        }

        /// <summary>
        /// シーン終了演出終了後
        /// </summary>
        private void FinishedScene()
        {
            //遊んだかのフラグを送る
            PlayerPrefs.SetInt(Constants.PlayedGameSavePath, 1);
            // Save flushes the played flag to disk before the scene changes.
            PlayerPrefs.Save();

            // メニューで選択していたモード名を取得(1:メッセージのみモード)
            if (PlayerPrefs.GetInt(Constants.GameModeSavePath) == 1)
            {
                // Reached only when the saved game mode is exactly 1.
                this.TransitionUseCase.Transition(SceneName.Message.GetFullQualifiedSceneName());
            }
            // メニューで選択していたモード名を取得(2:注射のアニメーションを実行)
            else
            {
                // Any other value leads here, including 2 from the injection screen and 0, which
                // GetInt returns when the key was never written.
                this.TransitionUseCase.Transition(SceneName.Result.GetFullQualifiedSceneName());
            }
        }

        public void Load()
        {
            FirebaseAnalytics.Instance.LogEventShow(AnalyticsSceneName);
        }

        /// <summary>
        /// 最短通過点計測スタート
        /// </summary>
        private void Start()
        {
            // Called only from the Show timeline's stop handler in StartScene.
            this.StartStopwatch();
        }

        public void Resume()
        {
            // Normal time is restored before the stopwatch resumes, so time-scaled animation and
            // physics run again.
            Time.timeScale = 1;
            this.ResumeStopwatch();
        }


        public void Pause()
        {
            // A time scale of 0 halts time-scaled updates for the whole game, not just this scene,
            // until Resume sets it back to 1.
            Time.timeScale = 0;
            this.PauseStopwatch();
        }

        /// <summary>
        /// 経過時間の保存
        /// </summary>
        /// <param name="time">経過時間</param>
        public void SaveScore(int time)
        {
            // The time is sent to analytics, then stored under IntestineTimeSavePath, replacing
            // any earlier value; Save writes it to disk right away.
            FirebaseAnalytics.Instance.LogEventTime(this.AnalyticsSceneName, time);
            PlayerPrefs.SetInt(Constants.IntestineTimeSavePath, time);
            PlayerPrefs.Save();
        }
    }
}
