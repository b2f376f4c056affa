/*
 * Runs a three-stage ointment minigame: tubes are squeezed, the ointment is mixed by swiping, and
 * then it is packed by swiping. Each stage moves on when a use case emits a status and the
 * matching PlayableDirector timeline plays. The stages are chained through timeline stop events:
 * Show's stop prepares squeezing, SqueezeWhite_3's stop starts mixing, MixCream_4's stop starts
 * packing, and EncaseCream_3's stop loads the finish scene. Input is gated by two switches:
 * EventActivator, which is turned off while a squeeze plays and back on when a timeline stops, and
 * canSwipe, which Mix and Pack clear and later stop handlers set again. The nested Factory must
 * assign every use case before StartScene runs, because every method here uses them.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using System;
using System.Linq;
using CAFU.Core.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolraRio.Domain.Enumerates;
using static JalsaTia.SolraRio.Domain.Enumerates.TimelineName;
using JalsaTia.SolraRio.Domain.UseCase;
using JalsaTia.SolraRio.Utility;
using DispenseOintmentEntity = JalsaTia.SolraRio.Data.Entity.TimelineEntity.DispenseOintment;

namespace JalsaTia.SolraRio.Presentation.Presenter
{
    /// <summary>
    /// The two interfaces expose TimelineUseCase and MusicUseCase publicly, but their setters are
    /// private, so only the nested Factory can assign them.
    /// </summary>
    public class DispenseOintmentPresenter : ITimelinePresenter<DispenseOintment, DispenseOintmentEntity>, IMusicPresenter<MusicName>
    {
        public ITimelineUseCase<DispenseOintment, DispenseOintmentEntity> TimelineUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase          { get; private set; }
        /// <summary>
        /// Used only by RoutingToPrescribeOintmentFinish to load the finish scene.
        /// </summary>
        IRoutingUseCase RoutingUseCase                        { get; set; }

        /// <summary>
        /// Passed as the first argument to every FirebaseAnalytics call in this class, so all of
        /// this scene's tap, swipe and result events share one scene label.
        /// </summary>
        public string AnalyticsSceneName => "dispense_ointment";

        OintmentSqueezeUseCase OintmentSqueezeUseCase { get; set; }
        OintmentMixUseCase OintmentMixUseCase { get; set; }
        OintmentPackUseCase OintmentPackUseCase { get; set; }
        /// <summary>
        /// Starts false, so CanSwipe stays false through the whole squeezing stage. Mix and Pack
        /// clear it, and timeline stop handlers set it again.
        /// </summary>
        bool canSwipe { get; set; }
        public bool CanSwipe => canSwipe;
        
        // ゲーム開始
        public void StartScene()
        {
            // 音楽再生
            this.PlayMusic(MusicName.bgm3);
            
            // 登場タイムライン再生
            PlayShowTimeline();
            
            // 注入器の絞り状態監視
            StartObservingSqueezingStatus();
            // 絞る前処理の監視
            StartObservingPrepareSqueezing();
            // 絞りタイムライン監視
            StartObservingSqueezeTimelineFinished();
            
            // 軟膏混ぜタイムライン監視
            StartObservingMixTimeline();
            
            // 軟膏塗るタイムライン監視
            StartObservingEncaseTimeline();
        }

        // 登場タイムライン再生
        void PlayShowTimeline()
        {
            // The stop subscription is attached before Play, so the handler is in place when the
            // Show timeline ends. Its PrepareSqueezing call starts the first squeeze round.
            var showPlayableDir = this.GetPlayableDirector(DispenseOintment.Show);
            showPlayableDir
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    // 最初の絞り準備
                    OintmentSqueezeUseCase.PrepareSqueezing();
                });
            showPlayableDir.Play();
        }
        
        /// <summary>
        /// 絞り状態監視
        /// </summary>
        void StartObservingSqueezingStatus()
        {
            // Squeeze only forwards to the use case. The choice of which timeline to play is made
            // here, when the use case emits a status.
            OintmentSqueezeUseCase.OnSqueezingObservable().Subscribe(PlaySqueezingTimeline);
        }
        /// <summary>
        /// 絞り状態に応じたタイムラインを再生
        /// </summary>
        void PlaySqueezingTimeline(OintmentSqueezingStatusType statusType)
        {
            // 次の絞り準備中はイベント無効にする（連続で絞らせないため）
            EventActivator.Instance.Deactivate();

            // Deactivate has already run before this switch, and there is no default case. A
            // status not listed here plays nothing and leaves events off until some later Activate
            // call.
            switch (statusType)
            {
                // For example, blue_2 logs the tap "squeeze_ointment_blue_2" and then plays
                // SqueezeBlue_2. Stopping that timeline later calls Activate through the loop in
                // StartObservingSqueezeTimelineFinished.
                case OintmentSqueezingStatusType.blue_1:
                    FirebaseAnalytics.Instance.LogEventTap(AnalyticsSceneName, "squeeze_ointment_blue_1");
                    this.GetPlayableDirector(DispenseOintment.SqueezeBlue_1).Play();
                    break;
                case OintmentSqueezingStatusType.blue_2:
                    FirebaseAnalytics.Instance.LogEventTap(AnalyticsSceneName, "squeeze_ointment_blue_2");
                    this.GetPlayableDirector(DispenseOintment.SqueezeBlue_2).Play();
                    break;
                case OintmentSqueezingStatusType.blue_3:
                    FirebaseAnalytics.Instance.LogEventTap(AnalyticsSceneName, "squeeze_ointment_blue_3");
                    this.GetPlayableDirector(DispenseOintment.SqueezeBlue_3).Play();
                    break;
                case OintmentSqueezingStatusType.white_1:
                    FirebaseAnalytics.Instance.LogEventTap(AnalyticsSceneName, "squeeze_ointment_white_1");
                    this.GetPlayableDirector(DispenseOintment.SqueezeWhite_1).Play();
                    break;
                case OintmentSqueezingStatusType.white_2:
                    FirebaseAnalytics.Instance.LogEventTap(AnalyticsSceneName, "squeeze_ointment_white_2");
                    this.GetPlayableDirector(DispenseOintment.SqueezeWhite_2).Play();
                    break;
                case OintmentSqueezingStatusType.white_3:
                    FirebaseAnalytics.Instance.LogEventTap(AnalyticsSceneName, "squeeze_ointment_white_3");
                    this.GetPlayableDirector(DispenseOintment.SqueezeWhite_3).Play();
                    break;
            }
        }
        /// <summary>
        /// 次の絞り準備の監視
        /// </summary>
        void StartObservingPrepareSqueezing()
        {
            // Only the blue preparation stream is subscribed here. When the white tubes come up,
            // input is turned back on by the timeline stop handlers instead.
            OintmentSqueezeUseCase.OnPrepareSqueezingBlueObservable().Subscribe(_ =>
            {
                EventActivator.Instance.Activate();
            });
        }
        
        /// <summary>
        /// 絞りタイムライン終了の監視
        /// </summary>
        void StartObservingSqueezeTimelineFinished()
        {
            // Despite the variable's name, this takes every DispenseOintment value, including
            // Show, MixCream and EncaseCream. Stopping any timeline in the enum therefore calls
            // Activate.
            var squeezeTimelines = Enum.GetValues(typeof(DispenseOintment))
                .Cast<DispenseOintment>();
            
            foreach (var timeline in squeezeTimelines)
            {
                var timelineDir = this.GetPlayableDirector(timeline);
                timelineDir
                    .OnBehaviourStopAsObservable()
                    .Subscribe(_ =>
                    {
                        EventActivator.Instance.Activate();
                    });
            }
            
            // 青チューブ3回分を絞ったら解析ログ処理
            this.GetPlayableDirector(DispenseOintment.SqueezeBlue_3)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    // SqueezeBlue_3 also got the Activate handler in the loop above. Both
                    // subscriptions run when it stops.
                    FirebaseAnalytics.Instance.LogEventResult(AnalyticsSceneName, true, "squeeze_ointment_blue");
                });
            
            // 白チューブ3回分を絞ったら解析ログ処理
            this.GetPlayableDirector(DispenseOintment.SqueezeWhite_3)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventResult(AnalyticsSceneName, true, "squeeze_ointment_white");

                    // Swiping opens and mixing observation begins only after the third white
                    // squeeze has finished. This is the hand-off from squeezing to mixing.
                    canSwipe = true;
                    StartObservingMixingStatus();
                });
        }

        /// <summary>
        /// 軟膏混ぜタイムライン監視
        /// </summary>
        void StartObservingMixTimeline()
        {
            // MixCream_1 to MixCream_3 only reopen swiping, so the next Mix call can move the use
            // case on to the next step.
            this.GetPlayableDirector(DispenseOintment.MixCream_1)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    canSwipe = true;
                });
            
            this.GetPlayableDirector(DispenseOintment.MixCream_2)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    canSwipe = true;
                });
            
            this.GetPlayableDirector(DispenseOintment.MixCream_3)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    canSwipe = true;
                });
            
            // The fourth mix ends the stage. It logs the result, finishes mixing, and reopens
            // swiping so the first Pack call is accepted. Then it starts the packing stage.
            this.GetPlayableDirector(DispenseOintment.MixCream_4)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventResult(AnalyticsSceneName, true, "mix_ointment");

                    // Mixing is finished before packing observation and Prepare start.
                    OintmentMixUseCase.Finish();
                    canSwipe = true;
                    StartObservingPackingStatus();
                });
        }
        
        /// <summary>
        /// 注入器の絞り
        /// </summary>
        public void Squeeze()
        {
            // The outcome comes back through OnSqueezingObservable into PlaySqueezingTimeline, not
            // through a return value.
            OintmentSqueezeUseCase.Squeeze();
        }
        
        /// <summary>
        /// 軟膏を混ぜる準備完了イベント
        /// </summary>
        public IObservable<Unit> OnPrepareMixingOintmentObservable()
        {
            // Passes the mix use case's readiness stream to callers outside the presenter without
            // changing it.
            return OintmentMixUseCase.OnPrepareMixingObservable();
        }

        void StartObservingMixingStatus()
        {
            // The handler is subscribed before Prepare, so it is in place before the mix use case
            // is prepared. Called once, from the SqueezeWhite_3 stop handler.
            OintmentMixUseCase.OnMixingObservable().Subscribe(PlayMixingTimeline);
            OintmentMixUseCase.Prepare();
        }

        void PlayMixingTimeline(OintmentMixingStatusType statusType)
        {
            // Mix_1 to Mix_4 map one to one onto MixCream_1 to MixCream_4. Any other status plays
            // nothing.
            switch (statusType)
            {
                case OintmentMixingStatusType.Mix_1:
                    // 軟膏混ぜ1回目スワイプログ
                    FirebaseAnalytics.Instance.LogEventSwipe(AnalyticsSceneName, "mix_ointment_1");
                    this.GetPlayableDirector(DispenseOintment.MixCream_1).Play();
                    break;
                case OintmentMixingStatusType.Mix_2:
                    // 軟膏混ぜ2回目スワイプログ
                    FirebaseAnalytics.Instance.LogEventSwipe(AnalyticsSceneName, "mix_ointment_2");
                    this.GetPlayableDirector(DispenseOintment.MixCream_2).Play();
                    break;
                case OintmentMixingStatusType.Mix_3:
                    // 軟膏混ぜ3回目スワイプログ
                    FirebaseAnalytics.Instance.LogEventSwipe(AnalyticsSceneName, "mix_ointment_3");
                    this.GetPlayableDirector(DispenseOintment.MixCream_3).Play();
                    break;
                case OintmentMixingStatusType.Mix_4:
                    // 軟膏混ぜ4回目スワイプログ
                    FirebaseAnalytics.Instance.LogEventSwipe(AnalyticsSceneName, "mix_ointment_4");
                    this.GetPlayableDirector(DispenseOintment.MixCream_4).Play();
                    break;
            }
        }

        public void Mix()
        {
            // Cleared before the use case runs, so CanSwipe reads false from this call until the
            // resulting MixCream timeline stops. For example, a Mix that yields Mix_2 keeps
            // swiping off until MixCream_2 ends.
            canSwipe = false;
            OintmentMixUseCase.Mix();
        }
        /// <summary>
        /// Read from the use case and kept separate from canSwipe, which tracks timeline playback.
        /// Callers can check both.
        /// </summary>
        public bool CanMixing => OintmentMixUseCase.CanMixing;
        /// <summary>
        /// Both members pass the use case's swipe state through, one as a current value and one as
        /// a stream.
        /// </summary>
        public OintmentMixingSwipeType MixSwipeState => OintmentMixUseCase.MixingSwipeType;
        public IObservable<OintmentMixingSwipeType> MixSwipeStateObservable()
        {
            return OintmentMixUseCase.SwipeStateObservable();
        }

        /// <summary>
        /// 軟膏塗るタイムライン監視
        /// </summary>
        void StartObservingEncaseTimeline()
        {
            // EncaseCream_1 and EncaseCream_2 only reopen swiping for the next Pack call.
            this.GetPlayableDirector(DispenseOintment.EncaseCream_1)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    canSwipe = true;
                });
            
            this.GetPlayableDirector(DispenseOintment.EncaseCream_2)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    canSwipe = true;
                });
            
            // After the last encase timeline, canSwipe is not set again, so swiping stays off
            // while the finish scene loads.
            this.GetPlayableDirector(DispenseOintment.EncaseCream_3)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventResult(AnalyticsSceneName, true, "pack_ointment");
                    
                    // Packing is finished before routing, so the use case is closed before the
                    // scene load starts.
                    OintmentPackUseCase.Finish();
                    RoutingToPrescribeOintmentFinish();
                });
        }

        void StartObservingPackingStatus()
        {
            // As with mixing, the handler is subscribed before Prepare. Called once, from the
            // MixCream_4 stop handler.
            OintmentPackUseCase.OnPackingObservable().Subscribe(PlayPackingTimeline);
            OintmentPackUseCase.Prepare();
        }

        void PlayPackingTimeline(OintmentPackingStatusType statusType)
        {
            // Packing_1 to Packing_3 map onto EncaseCream_1 to EncaseCream_3, each with a swipe
            // log. Unlisted statuses do nothing.
            switch (statusType)
            {
                case OintmentPackingStatusType.Packing_1:
                    FirebaseAnalytics.Instance.LogEventSwipe(AnalyticsSceneName, "pack_ointment_1");
                    this.GetPlayableDirector(DispenseOintment.EncaseCream_1).Play();
                    break;
                case OintmentPackingStatusType.Packing_2:
                    FirebaseAnalytics.Instance.LogEventSwipe(AnalyticsSceneName, "pack_ointment_2");
                    this.GetPlayableDirector(DispenseOintment.EncaseCream_2).Play();
                    break;
                case OintmentPackingStatusType.Packing_3:
                    FirebaseAnalytics.Instance.LogEventSwipe(AnalyticsSceneName, "pack_ointment_3");
                    this.GetPlayableDirector(DispenseOintment.EncaseCream_3).Play();
                    break;
            }
        }

        public void Pack()
        {
            // Cleared before the use case runs, just as in Mix, and set again when EncaseCream_1
            // or EncaseCream_2 stops.
            canSwipe = false;
            OintmentPackUseCase.Pack();
        }
        public bool CanPacking => OintmentPackUseCase.CanPacking;
        /// <summary>
        /// Returns the same use case stream that StartObservingPackingStatus subscribes to, so
        /// outside subscribers see the same Packing statuses.
        /// </summary>
        public IObservable<OintmentPackingStatusType> OnPackingObservable()
        {
            return OintmentPackUseCase.OnPackingObservable();
        }
        
        // 終了画面に遷移
        public void RoutingToPrescribeOintmentFinish() => RoutingUseCase.LoadScene(SceneName.DispenseOintment_Finish.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
        
        /// <summary>
        /// Empty. It is called last by the Factory, after every use case has been assigned.
        /// </summary>
        void Initialize()
        {
        }
        
        /// <summary>
        /// Builds the presenter and wires in its six use cases, each created by that use case's own
        /// Factory.
        /// </summary>
        public class Factory : DefaultPresenterFactory<DispenseOintmentPresenter>
        {
            protected override void Initialize(DispenseOintmentPresenter instance)
            {
                // The base initialization runs first. The use cases are assigned next, and the
                // instance's own Initialize is called last.
                base.Initialize(instance);

                instance.TimelineUseCase           = new TimelineUseCase<DispenseOintment, DispenseOintmentEntity>.Factory().Create();
                instance.MusicUseCase              = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase            = new RoutingUseCase.Factory().Create();
                instance.OintmentSqueezeUseCase    = new OintmentSqueezeUseCase.Factory().Create();
                instance.OintmentMixUseCase        = new OintmentMixUseCase.Factory().Create();
                instance.OintmentPackUseCase       = new OintmentPackUseCase.Factory().Create();

                instance.Initialize();
            }
        }
    }
}
