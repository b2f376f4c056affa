/*
 * Runs the food-wrapping minigame by relaying view input to the wrap, film, round, timer and
 * judgement use cases and exposing their events as observables for the view. The factory builds
 * every use case and then calls Initialize. Initialize pairs each round with its dish model and
 * wires round-begin and film-failure events back to the DecidePosition phase. The per-round flow
 * is: the wrap moves, a click stops it (Cut), the film is pulled and cut, and OnFilmCut judges the
 * result. A failed cut returns to DecidePosition; a successful cut either plays the round
 * transition in GoToNextRound or, on the last round, records the time and moves to the result
 * scene. IsPaused and DoesBeginAfterUnpause let Pause and Resume work at any point in this flow.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.Entity;
using CAFU.Timeline.Domain.UseCase;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Domain.Model;
using JalsaTia.Galrodex.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using CAFU.Core.Utility;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using CAFU.Point.Domain.UseCase;
using JalsaTia.Galrodex.Utility;
using UnityModule;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Common.Dialog.Domain.UseCase;
using JalsaTia.Common.Dialog.Presentation.Presenter;

namespace JalsaTia.Galrodex.Presentation.Presenter
{
    public class WrapPresenter : IMusicPresenter<Domain.Enumerates.MusicName>, ITimelinePresenter<Domain.Enumerates.TimelineName.Wrap, Data.Entity.TimelineEntity.Wrap>, IDialogControllablePresenter
    {
        #region class: Factory
        public new class Factory : DefaultPresenterFactory<WrapPresenter>
        {
            #region メソッド
            /// <summary>
            /// Assigns every use case before calling instance.Initialize, because Initialize reads
            /// WrapRoundUseCase, DishTypeUseCase, WrapPackageUseCase and FilmUseCase straight away.
            /// </summary>
            protected override void Initialize( WrapPresenter instance )
            {
                base.Initialize( instance );

                instance.MusicUseCase = new MusicUseCase<Domain.Enumerates.MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<Domain.Enumerates.TimelineName.Wrap, Data.Entity.TimelineEntity.Wrap>.Factory().Create();
                instance.WrapTimerUseCase = new WrapTimerUseCase.Factory().Create();
                instance.WrapRoundUseCase = new WrapRoundUseCase.Factory().Create();
                instance.WrapEvaluationUseCase = new WrapEvaluationUseCase.Factory().Create();
                instance.WrapPackageUseCase = new WrapPackageUseCase.Factory().Create();
                instance.FilmUseCase = new FilmUseCase.Factory().Create();
                instance.DishTypeUseCase = new DishTypeUseCase.Factory().Create();
                instance.WrappingJudgementUseCase = new WrappingJudgementUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.WrapMotherUseCase = new WrapMotherUseCase.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();

                instance.Initialize();
            }
            #endregion
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// These subjects are owned and fed by this presenter and are handed out only through
        /// AsObservable, so subscribers can listen but cannot push values.
        /// </summary>
        private ISubject<bool> WrappedSubject { get; set; } = new Subject<bool>();
        private ISubject<Unit> RoundJustChangedSubject { get; set; } = new Subject<Unit>();
        private ISubject<Vector2> StartWrapInSubject { get; set; } = new Subject<Vector2>();

        public IMusicUseCase<Domain.Enumerates.MusicName> MusicUseCase { get; private set; }
        public ITimelineUseCase<Domain.Enumerates.TimelineName.Wrap, Data.Entity.TimelineEntity.Wrap> TimelineUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }

        /// <summary>
        /// Set true by StartGame and false once the last round is wrapped.
        /// </summary>
        public bool GameStarted { get; private set; }

        private WrapTimerUseCase WrapTimerUseCase { get; set; }
        private WrapRoundUseCase WrapRoundUseCase { get; set; }
        private WrapEvaluationUseCase WrapEvaluationUseCase { get; set; }
        private WrapPackageUseCase WrapPackageUseCase { get; set; }
        private FilmUseCase FilmUseCase { get; set; }
        private DishTypeUseCase DishTypeUseCase { get; set; }
        private WrappingJudgementUseCase WrappingJudgementUseCase { get; set; }
        private WrapMotherUseCase WrapMotherUseCase { get; set; }
        private TransitionUseCase TransitionUseCase { get; set; }

        /// <summary>
        /// Holds the size last reported by OnDishChanged; GoToNextRound sends it through
        /// StartWrapInSubject when the next dish comes in.
        /// </summary>
        private Vector2 CurrentDishSize { get; set; }

        /// <summary>
        /// IsPaused gates every deferred restart of the wrap movement; DoesBeginAfterUnpause
        /// records a round start that came due during a pause so Resume can run it.
        /// </summary>
        private bool IsPaused { get; set; }
        private bool DoesBeginAfterUnpause { get; set; }
        #endregion

        #region メソッド
        private void Initialize()
        {
            // Round info and dishes have to be initialised before the loop, which reads TotalRound
            // and the round and dish models.
            WrapRoundUseCase.InitRoundInfo();

            DishTypeUseCase.InitDishes();

            // Gives each round index from 0 to TotalRound - 1 the dish model for its DishType;
            // with three rounds, indexes 0, 1 and 2 each get one.
            for (int i = 0; i < WrapRoundUseCase.TotalRound; i++)
            {
                DishType dishType = WrapRoundUseCase.GetRoundModel( i ).DishType;
                WrapRoundUseCase.SetDishModel( i, DishTypeUseCase.GetDishModel( dishType ) );
            }

            // Every round start, including later ones begun from GoToNextRound or Resume, sets the
            // wrap moving and returns the phase to DecidePosition.
            WrapRoundUseCase.OnRoundBeginAsObservable().Subscribe( _ =>
            {
                WrapPackageUseCase.StartMoving();
                WrapRoundUseCase.SetPhase( WrapRoundUseCase.Phase.DecidePosition );
            } );

            // A failed film placement returns to the DecidePosition phase, where Pause and Resume
            // treat the wrap as moving.
            FilmUseCase.OnSetFilmFailedAsObservable().Subscribe( _ =>
            {
                WrapRoundUseCase.SetPhase( WrapRoundUseCase.Phase.DecidePosition );
            } );
        }

        /// <summary>
        /// 始める
        /// </summary>
        public void StartGame()
        {
            // The timer starts before the first round begins, and the wrap music plays last.
            GameStarted = true;
            WrapTimerUseCase.Start();
            WrapRoundUseCase.BeginRound();

            this.PlayMusic( Domain.Enumerates.MusicName.Wrap );
        }

        /// <summary>
        /// ポーズ
        /// </summary>
        public void Pause()
        {
            WrapTimerUseCase.Pause();
            // The wrap package is stopped only in DecidePosition, the one phase in which it moves;
            // in other phases only the timer is paused.
            if ( WrapRoundUseCase.CurrentPhase == WrapRoundUseCase.Phase.DecidePosition )
            {
                WrapPackageUseCase.StopMoving();
            }
            IsPaused = true;
        }

        /// <summary>
        /// ポーズ解除
        /// </summary>
        public void Resume()
        {
            // A round start deferred by GoToNextRound takes priority; otherwise the phase decides
            // what restarts. In any other phase, such as Stay, the timer stays paused because the
            // round transition resumes it later.
            if ( DoesBeginAfterUnpause )
            {
                WrapRoundUseCase.BeginRound();
                DoesBeginAfterUnpause = false;
                WrapTimerUseCase.Resume();
            }
            else if ( WrapRoundUseCase.CurrentPhase == WrapRoundUseCase.Phase.DecidePosition )
            {
                WrapPackageUseCase.StartMoving();
                WrapTimerUseCase.Resume();
            }
            else if ( WrapRoundUseCase.CurrentPhase == WrapRoundUseCase.Phase.Cut )
            {
                WrapTimerUseCase.Resume();
            }
            IsPaused = false;
        }

        /// <summary>
        /// ラップモデル取得
        /// </summary>
        public IWrapModel GetWrapModel()
        {
            // The wrap model is picked by the WrapType of the current round.
            return WrapPackageUseCase.GetWrapModel( GetCurrentRoundModel().WrapType );
        }

        /// <summary>
        /// 評価モデル取得
        /// </summary>
        public IWrapEvaluationModel GetWrapEvaluationModel()
        {
            return WrapEvaluationUseCase.GetEvaluationModel();
        }

        /// <summary>
        /// 現在の料理モデル取得
        /// </summary>
        public IDishModel GetCurrentDishModel()
        {
            return DishTypeUseCase.GetDishModel( WrapRoundUseCase.GetCurrentRoundModel().DishType );
        }

        public IDishModel GetDishModel( int index )
        {
            // Looks up a dish by round index rather than by the current round, so it works for any
            // round set up in Initialize.
            return DishTypeUseCase.GetDishModel( WrapRoundUseCase.GetRoundModel( index ).DishType );
        }

        /// <summary>
        /// 現在のラウンドモデル取得
        /// </summary>
        public IWrapRoundModel GetCurrentRoundModel()
        {
            return WrapRoundUseCase.GetCurrentRoundModel();
        }

        /// <summary>
        /// フィルムモデル取得
        /// </summary>
        public IFilmModel GetFilmModel()
        {
            return FilmUseCase.GetFilmModel();
        }

        /// <summary>
        /// 現在の料理のサイズ取得
        /// </summary>
        public Vector2 GetCurrentDishSize()
        {
            return CurrentDishSize;
        }

        /// <summary>
        /// ラップする母の補助の声を取得
        /// </summary>
        public AudioClip GetMotherSupportVoice()
        {
            return WrapMotherUseCase.GetSupportVoice();
        }

        /// <summary>
        /// ラップする母の妨害の声を取得
        /// </summary>
        public AudioClip GetMotherFightVoice()
        {
            return WrapMotherUseCase.GetFightVoice();
        }

        /// <summary>
        /// チュートリアルを開く
        /// </summary>
        public void OpenTutorial()
        {
            // Deactivates the shared EventActivator and loads the tutorial additively, so this
            // scene stays loaded underneath; OnUnloadTutorialAsObservable reports when the
            // tutorial scene goes away.
            Singleton<EventActivator>.Instance.Deactivate();
            RoutingUseCase.LoadScene( SceneName.Wrap_Tutorial.GetFullQualifiedSceneName(),
                UnityEngine.SceneManagement.LoadSceneMode.Additive );
        }

        /// <summary>
        /// メニュー画面に戻る
        /// </summary>
        public void GoBackToMenu()
        {
            // Dish and round state are discarded before the transition to the menu starts.
            Factory<DishTypeUseCase>.Destroy();
            WrapRoundUseCase.ClearWrapRoundModelList();
            TransitionUseCase.Transition( SceneName.Menu.GetFullQualifiedSceneName() );
        }

        /// <summary>
        /// ラップするとこエリアが押された
        /// </summary>
        public void OnClickMovingWrapArea()
        {
            // Switching to Cut first means a Pause during film pulling leaves the package alone
            // and a Resume only restarts the timer.
            WrapRoundUseCase.SetPhase( WrapRoundUseCase.Phase.Cut );
            WrapPackageUseCase.StopMoving();
            WrapPackageUseCase.InitPullingFilm();
        }

        /// <summary>
        /// フィルム初期化
        /// </summary>
        public void OnInitFilm()
        {
            FilmUseCase.BeginPullingFilm();
        }

        /// <summary>
        /// フィルムを引っ張ってる時にマウスアップされた
        /// </summary>
        public void OnMouseUpWhenPullingFilm()
        {
            FilmUseCase.EndPullingFilm();
        }

        /// <summary>
        /// フィルム切るエリアが押された
        /// </summary>
        public void OnClickFilmCutArea()
        {
            FilmUseCase.CutFilm();
        }

        /// <summary>
        /// フィルム切った
        /// </summary>
        public void OnFilmCut( Rect filmRect )
        {
            // The rect is added before judging, and rects are cleared only in GoToNextRound, so
            // every cut made so far in the round is in the judge's set.
            WrappingJudgementUseCase.AddFilmRect( filmRect );
            if ( WrappingJudgementUseCase.Judge() )
            {
                if ( !WrapRoundUseCase.IsLastRound() )
                {
                    // Not the last round: the timer is held while the Good timeline plays, and
                    // GoToNextRound resumes it after the round change.
                    WrapTimerUseCase.Pause();

                    // The subscription is made before Play so the stop is not missed, and First
                    // makes it fire once, so later plays of Good do not start another round
                    // change.
                    this.GetPlayableDirector( Domain.Enumerates.TimelineName.Wrap.Good )
                        .OnBehaviourStopAsObservable()
                        .First()
                        .Subscribe( _ =>
                        {
                            GoToNextRound();
                        } );

                    this.GetPlayableDirector( Domain.Enumerates.TimelineName.Wrap.Good ).Play();
                    WrapRoundUseCase.SetPhase( WrapRoundUseCase.Phase.Stay );
                }
                else
                {
                    // Last round: events are deactivated, the game is marked finished and the
                    // timer stopped before Evaluate reads the final time.
                    Singleton<EventActivator>.Instance.Deactivate();

                    GameStarted = false;
                    WrapTimerUseCase.Pause();
                    WrapEvaluationUseCase.Evaluate( WrapTimerUseCase.GetTime() );

                    // Logs the final time under the event name "wrap".
                    global::JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<global::JalsaTia.Galrodex.Utility.FirebaseAnalytics>.Instance.LogEventTime(
                        "wrap",
                        WrapTimerUseCase.GetTime() );

                    // Good and then Finish play in sequence, and the result scene is loaded one
                    // second after Finish stops; the main music replaces the wrap music as soon as
                    // Finish starts.
                    this.GetPlayableDirector( TimelineName.Wrap.Good )
                        .OnBehaviourStopAsObservable().First().Subscribe(
                            _ =>
                            {
                                this.GetPlayableDirector( TimelineName.Wrap.Finish ).OnBehaviourStopAsObservable()
                                    .First().Subscribe( __ =>
                                    {
                                        Observable.Timer( TimeSpan.FromSeconds( 1f ) ).Subscribe( ___ =>
                                        {
                                            TransitionUseCase.Transition( SceneName.Wrap_Result.GetFullQualifiedSceneName() );
                                        } );
                                    } );
                                this.GetPlayableDirector( TimelineName.Wrap.Finish ).Play();
                                
                                this.StopMusic();
                                this.PlayMusic( Domain.Enumerates.MusicName.Main );
                            } );
                    this.GetPlayableDirector( TimelineName.Wrap.Good ).Play();
                }

                // Success is reported after the timelines have been started, in both the
                // last-round and non-last-round branches.
                WrappedSubject.OnNext( true );
            }
            else
            {
                // Failure returns to DecidePosition, and the wrap restarts once the WrapCut
                // timeline graph stops. If the game is paused at that moment, Where drops the
                // event and Resume restarts the movement because the phase is DecidePosition.
                WrapRoundUseCase.SetPhase( WrapRoundUseCase.Phase.DecidePosition );
                WrappedSubject.OnNext( false );
                TimelineUseCase.GetPlayableDirector( TimelineName.Wrap.WrapCut ).OnGraphStopAsObservable().First()
                    .Where( _ => !IsPaused ).Subscribe( _ =>
                     {
                         WrapPackageUseCase.StartMoving();
                     } );
            }
        }

        /// <summary>
        /// 料理の縁が設定された
        /// </summary>
        public void OnDishSet( Vector2[] edgePoints )
        {
            WrappingJudgementUseCase.SetDishEdgePoints( edgePoints );
        }

        /// <summary>
        /// 料理が変わったとき
        /// </summary>
        public void OnDishChanged( Vector2 dishSize )
        {
            // Stores the size only; nothing is emitted until the next round transition.
            CurrentDishSize = dishSize;
        }

        /// <summary>
        /// フィルム、引っ張った
        /// </summary>
        public void OnPulledFilm( float width )
        {
            FilmUseCase.PulledFilm( width );
        }

        /// <summary>
        /// フィルムが切れなかったから戻す
        /// </summary>
        public void OnRollBackFaildFilm()
        {
            // Same pause rule as a failed cut: while paused, Resume restarts the wrap because the
            // phase is still DecidePosition.
            if ( !IsPaused )
            {
                WrapPackageUseCase.StartMoving();
            }
        }

        /// <summary>
        /// チュートリアルを閉じる時
        /// </summary>
        public IObservable<Unit> OnUnloadTutorialAsObservable()
        {
            return RoutingUseCase.OnUnloadSceneAsObservable( SceneName.Wrap_Tutorial ).AsUnitObservable();
        }

        /// <summary>
        /// スタート帯が終わった時
        /// </summary>
        public IObservable<Unit> OnEndStartBandAsObservable()
        {
            // Completes the start band when the Start timeline graph stops, so the view can call
            // StartGame after it.
            return TimelineUseCase.GetPlayableDirector(TimelineName.Wrap.Start).OnGraphStopAsObservable()
                .AsUnitObservable();
        }

        /// <summary>
        /// タイマー
        /// </summary>
        public IObservable<float> OnTimerAsObservable()
        {
            return WrapTimerUseCase.OnTimerAsObservable();
        }

        /// <summary>
        /// ラップが動き始めた時
        /// </summary>
        public IObservable<Unit> OnStartWrapMovingAsObservable()
        {
            return WrapPackageUseCase.OnStartMovingAsObservable();
        }

        /// <summary>
        /// ラップが止まるときのはじめ
        /// </summary>
        public IObservable<Unit> OnStopWrapMovingAsObservable()
        {
            return WrapPackageUseCase.OnStopMovingAsObservable();
        }

        /// <summary>
        /// フィルムを引っ張った時
        /// </summary>
        public IObservable<Unit> OnPullingFilmAsObservable()
        {
            return WrapPackageUseCase.OnInitPullingFilmAsObservable();
        }

        public IObservable<Unit> OnBeginPullingFilmAsObservable()
        {
            return FilmUseCase.OnBeginPullingFilmAsObservable();
        }

        public IObservable<Unit> OnEndPullingFilmAsObservable()
        {
            return FilmUseCase.OnEndPullingFilmAsObservable();
        }

        /// <summary>
        /// フィルムを設置した時
        /// </summary>
        public IObservable<Unit> OnSetFilmAsObservable()
        {
            return FilmUseCase.OnSetFilmAsObservable();
        }

        /// <summary>
        /// フィルムの設置に失敗した時
        /// </summary>
        public IObservable<Unit> OnSetFilmFailedAsObservable()
        {
            return FilmUseCase.OnSetFilmFailedAsObservable();
        }

        /// <summary>
        /// フィルムを切る直前
        /// </summary>
        public IObservable<Unit> OnCutFilmAsObservable()
        {
            return FilmUseCase.OnCutFilmAsObservable();
        }

        /// <summary>
        /// ラップした結果
        /// true : 成功、false : 失敗
        /// </summary>
        public IObservable<bool> OnWrappedAsObservable()
        {
            return WrappedSubject.AsObservable();
        }

        /// <summary>
        /// ラウンドが始まった時
        /// </summary>
        public IObservable<Unit> OnRoundBeginAsObservable()
        {
            return WrapRoundUseCase.OnRoundBeginAsObservable();
        }

        /// <summary>
        /// ラップする料理が変わった時
        /// モデルはまだ前の料理が入ってる
        /// </summary>
        public IObservable<Unit> OnRoundJustChangedAsObservable()
        {
            return RoundJustChangedSubject.AsObservable();
        }

        /// <summary>
        /// 料理がラップ台に乗った時
        /// </summary>
        public IObservable<Vector2> OnStartWrapInAsObservable()
        {
            return StartWrapInSubject.AsObservable();
        }

        /// <summary>
        /// 評価が変化した時
        /// </summary>
        public IObservable<int> OnEvaluationChangedAsObservable()
        {
            return WrapTimerUseCase.OnEvaluationChangedAsObservable();
        }

        /// <summary>
        /// ダイアログの共通のシーンがアンロードされた
        /// </summary>
        public IObservable<Unit> OnUnloadCommonDialogSceneAsObservable()
        {
            // Lets the view know when the shared dialog scene is unloaded.
            return RoutingUseCase.OnUnloadSceneAsObservable( "Common_Dialog" )
                .AsUnitObservable();
        }

        /// <summary>
        /// Runs the round transition. ToggleRoundHide plays; when it stops, RoundJustChanged fires.
        /// Then, 1.5 seconds later, the stored dish size is emitted and ToggleRoundShow plays. Half
        /// a second after Show stops, the next round begins.
        /// </summary>
        private void GoToNextRound()
        {
            WrappingJudgementUseCase.ClearRects();

            // 同じ時間にPlayするとバグが起こるので一回止める
            this.GetPlayableDirector(TimelineName.Wrap.ToggleRoundHide).Stop();
            this.GetPlayableDirector(TimelineName.Wrap.ToggleRoundShow).Stop();

            // Rewinding to 0 makes both timelines play from the start each round instead of from
            // where they stopped.
            this.GetPlayableDirector( TimelineName.Wrap.ToggleRoundHide ).time = 0d;
            this.GetPlayableDirector(TimelineName.Wrap.ToggleRoundShow).time = 0d;

            // Precondition: the caller must not be on the last round. OnFilmCut only calls this in
            // its non-last-round branch, so reaching the throw means the flow is out of order.
            if ( WrapRoundUseCase.IsLastRound() )
            {
                throw new IndexOutOfRangeException( "Can't go to the next round." );
            }

            WrapRoundUseCase.NextRound();

            // Subscribed before ToggleRoundHide.Play at the end of the method, so the stop of this
            // play is the one caught.
            this.GetPlayableDirector( TimelineName.Wrap.ToggleRoundHide ).OnBehaviourStopAsObservable().First()
                .Subscribe( _ =>
                {
                    RoundJustChangedSubject.OnNext( Unit.Default );

                    this.GetPlayableDirector( TimelineName.Wrap.ToggleRoundShow ).OnBehaviourStopAsObservable()
                        .First().Delay( TimeSpan.FromSeconds( 0.5d ) ).Subscribe( __ =>
                        {
                            // If the game is paused when Show ends, the round start is deferred to
                            // Resume through DoesBeginAfterUnpause. Either way the phase is set to
                            // DecidePosition, so a Pause right after behaves as it does during
                            // positioning.
                            if ( !IsPaused )
                            {
                                WrapTimerUseCase.Resume();
                                WrapRoundUseCase.BeginRound();
                            }
                            else
                            {
                                DoesBeginAfterUnpause = true;
                            }
                            WrapRoundUseCase.SetPhase( WrapRoundUseCase.Phase.DecidePosition );
                        } );

                    // Measured from the end of Hide: Show starts at 1.5 s, and the round begins
                    // 0.5 s after Show's own end.
                    Observable.Timer( TimeSpan.FromSeconds( 1.5f ) )
                        .Subscribe( ___ =>
                        {
                            StartWrapInSubject.OnNext( CurrentDishSize );
                            this.GetPlayableDirector( TimelineName.Wrap.ToggleRoundShow ).Play();
                        } );
                } );

            this.GetPlayableDirector( TimelineName.Wrap.ToggleRoundHide ).Play();
        }
        #endregion
    }
}
