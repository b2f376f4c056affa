using CAFU.Core.Presentation.Presenter;
using CAFU.Flow.Domain.UseCase;
using CAFU.Flow.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Point.Domain.UseCase;
using CAFU.Point.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Spawner.Domain.UseCase;
using CAFU.Spawner.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timer.Domain.UseCase;
using CAFU.Timer.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Data.Entity;
using JalsaTia.Soltadex.Domain.Model;
using JalsaTia.Soltadex.Domain.Translator;
using JalsaTia.Soltadex.Util;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
    using JalsaTia.Common.FirebaseAnalytics.Utility;
    using JalsaTia.Soltadex.Domain.UseCase;
    using JalsaTia.Soltadex.Util;
    using UniRx;
    using UniRx.Triggers;

    /// <summary>
    /// プレゼンター層: Viewは持たず、UseCaseのインスタンスを持つ。
    /// </summary>
    public class BloodVesselPresenter : IPresenter,
        IMusicPresenter<MusicName>,
        ITimerPresenter,
        IMultipleModelFlowPresenter,
        IMultipleSpawnerPresenter,
        IPointPresenter,
        IPausablePresenter,
        IDialogControllablePresenter,
        ITimelinePresenter<TimelineName.BloodVessel, TimelineEntity.BloodVessel>,
        IButtonTransitionPresenter,
        IAnalyticsPresenter
    {
        public new class Factory : DefaultPresenterFactory<BloodVesselPresenter>
        {
            protected override void Initialize(BloodVesselPresenter instance)
            {
                base.Initialize(instance);
                instance.TransitionUseCase = (new TransitionUseCase.Factory()).Create();

                instance.TimerUseCase = (new TimerUseCase.Factory()).Create();
                instance.ModelFlowUseCase = (new ModelFlowUseCase<BacteriaModel, BacteriaEntity, BacteriaEntityList, BacteriaModelTranslator>.Factory()).Create();
                instance.PointUseCase = new PointUseCase.Factory().Create(Constants.KeyValueSavePath, "BloodVesselPoint");
                instance.MultipleModelFlowUseCase = (new MultipleModelFlowUseCase.Factory()).Create();
                instance.BacteriaModelMapUseCase = new ModelMapUseCase<BacteriaModel, BacteriaEntity, BacteriaEntityList, BacteriaModelTranslator>.Factory().Create();
                instance.SpawnObjectPoolUseCase = (new SpawnObjectPoolUseCase.Factory()).Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = (new TimelineUseCase<TimelineName.BloodVessel, TimelineEntity.BloodVessel>.Factory()).Create();
                instance.MusicUseCase = (new MusicUseCase<MusicName>.Factory()).Create();

                instance.PointUseCase.Load();
                instance.PointUseCase.Reset();
            }
        }

        /// <summary>画面遷移ユースケース</summary>
        public TransitionUseCase TransitionUseCase { get; private set; }

        /// <summary>タイマーユースケース</summary>
        public ITimerUseCase TimerUseCase { get; private set; }

        /// <summary>生物のデータを保持するユースケース</summary>
        public IModelFlowUseCase<BacteriaModel> ModelFlowUseCase { get; private set; }

        /// <summary>ポイントユースケース</summary>
        public IPointUseCase PointUseCase { get; private set; }

        /// <summary>複数の生物のデータを保持するユースケース</summary>
        public IMultipleModelFlowUseCase MultipleModelFlowUseCase { get; private set; }

        /// <summary>生物タイプ別のデータマップユースケース</summary>
        public IModelMapUseCase<BacteriaModel> BacteriaModelMapUseCase { get; private set; }

        /// <summary>オブジェクトプールユースケース</summary>
        public ISpawnObjectPoolUseCase SpawnObjectPoolUseCase { get; private set; }

        /// <summary>シーン遷移ユースケース</summary>
        public IRoutingUseCase RoutingUseCase { get; private set; }

        /// <summary>タイムラインユースケース</summary>
        public ITimelineUseCase<TimelineName.BloodVessel, TimelineEntity.BloodVessel> TimelineUseCase { get; private set; }

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        public bool IsPlaying => TimerUseCase.IsPlaying;

        public System.IObservable<bool> IsPlayingAsObservable => TimerUseCase.IsPlayingAsObservable;

        public string AnalyticsSceneName => "blood_vessel";

        /// <summary>
        /// 読込
        /// </summary>
        public void Load()
        {
            FirebaseAnalytics.Instance.LogEventShow(AnalyticsSceneName);

            this.LoadMultipleFlow();

            // インスタンスのMapをすべて取得
            BacteriaModelMapUseCase.Load();
            var mapList = BacteriaModelMapUseCase.Id2ModelMap;

            MultipleModelFlowUseCase.LoadModel(mapList);
        }

        /// <summary>
        /// KVSへの保存
        /// </summary>
        private void Save()
        {
            this.SavePoint();
        }

        /// <summary>
        /// ゲーム開始
        /// </summary>
        public void StartScene()
        {
            var scenePath = SceneNameExtension.GetFullQualifiedSceneName(SceneName.BloodVessel_Tutorial);

            var director = this.GetPlayableDirector(TimelineName.BloodVessel.Show);

            // シーンの読み込みを開始する
            RoutingUseCase.LoadScene(
                scenePath,
                LoadSceneMode.Additive
                );


            // チュートリアルシーンのアンロード後、タイムラインを再生する
            RoutingUseCase.OnUnloadSceneAsObservable(scenePath)
                .Take(1)
                .Subscribe(_ =>
                {
                    director.Play();
                });

            // タイムラインの再生が終わったら、タイマーと生物の再生を開始
            director.OnBehaviourStopAsObservable()
                .Take(1)
                .Subscribe(_ =>
                {
                    Start();
                }
            );
        }


        private void Start()
        {
            this.StartTimer(Constants.BloodVessel.StageTime);
#if CAFU_FLOW
            // 生物の再生を開始。
            this.StartMultipleFlow(BacteriaType.Fine.ToString());
            this.StartMultipleFlow(BacteriaType.Thorn.ToString());
            this.StartMultipleFlow(BacteriaType.Wart.ToString());
            this.StartMultipleFlow(BacteriaType.RushFine.ToString());
            this.StartMultipleFlow(BacteriaType.RushThorn.ToString());
            this.StartMultipleFlow(BacteriaType.RushWart.ToString());
#endif
        }

        public void FinishScene()
        {
            var director = this.GetPlayableDirector(TimelineName.BloodVessel.Clear);

            director.OnBehaviourStopAsObservable()
                .Take(1)
                .Subscribe(_ =>
                {
                    FinishedScene();
                }
            );

            // Directorの再生開始
            director.Play();
        }

        private void FinishedScene()
        {
            this.SetPoint(PointUseCase.Point);
            Save();

            FirebaseAnalytics.Instance.LogEventScore(AnalyticsSceneName, PointUseCase.Point);

            PlayerPrefs.SetInt(Constants.PlayedGameSavePath, 0);
            PlayerPrefs.Save();

            if (PlayerPrefs.GetInt(Constants.GameModeSavePath) == (int)GameMode.Message)
            {
                TransitionUseCase.Transition(SceneName.Message.GetFullQualifiedSceneName());
            }
            else
            {
                TransitionUseCase.Transition(SceneName.Result.GetFullQualifiedSceneName());
            }
        }

        /// <summary>
        /// ゲームの再生を再開する
        /// </summary>
        public void Resume()
        {
#if CAFU_FLOW
            Time.timeScale = 1;

            this.ResumeTimer();
            this.ResumeMultipleFlow(BacteriaType.Fine.ToString());
            this.ResumeMultipleFlow(BacteriaType.Thorn.ToString());
            this.ResumeMultipleFlow(BacteriaType.Wart.ToString());
            this.ResumeMultipleFlow(BacteriaType.RushFine.ToString());
            this.ResumeMultipleFlow(BacteriaType.RushThorn.ToString());
            this.ResumeMultipleFlow(BacteriaType.RushWart.ToString());
#endif
        }

        /// <summary>
        /// ゲームを一時停止する
        /// </summary>
        public void Pause()
        {
#if CAFU_FLOW
            Time.timeScale = 0;
            this.PauseTimer();
            this.PauseMultipleFlow(BacteriaType.Fine.ToString());
            this.PauseMultipleFlow(BacteriaType.Thorn.ToString());
            this.PauseMultipleFlow(BacteriaType.Wart.ToString());
            this.PauseMultipleFlow(BacteriaType.RushFine.ToString());
            this.PauseMultipleFlow(BacteriaType.RushThorn.ToString());
            this.PauseMultipleFlow(BacteriaType.RushWart.ToString());
#endif
        }

        /// <summary>ラッシュタイムラインを流す</summary>
        public void PlayRushTimeline()
        {
            var director = this.GetPlayableDirector(TimelineName.BloodVessel.Rush);
            director.Play();
        }
    }

}
