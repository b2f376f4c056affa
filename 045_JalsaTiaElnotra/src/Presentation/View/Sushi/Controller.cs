/*
 * Drives the sushi scene through SushiPresenter. Awake turns the event activator off, plays the
 * main track, opens the tutorial and prepares the sushi and customer models. Start then chains the
 * stages. Tutorial unload plays the ShowStart timeline, and its stop turns input on, plays the
 * sushi music and starts the game. Time-limit end logs and stores the score, turns input off and
 * plays ShowFinish, whose stop goes to the result scene.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Presentation.Presenter;
using JalsaTia.Elnotra.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Elnotra.Presentation.View.Sushi
{
    public class Controller : Controller<Controller, SushiPresenter, SushiPresenter.Factory>
    {
        protected override void OnAwake()
        {
            base.OnAwake();

            Singleton<EventActivator>.Instance.Deactivate();

            // NOTE: EntryページでBGMをフェードアウトしているので、音量を回復させる
            this.GetPresenter().SetVolume(1f);

            this.GetPresenter().PlayMusic(MusicName.Main, true);

            this.GetPresenter().ShowSushiTutorialScene();

            this.GetPresenter().DeterminateSushiModelList(this.GetPresenter().GetTargetFishModelList());
            this.GetPresenter().DeterminateCustomerModelDictionary();
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Single touch only, so simultaneous touches don't give parallel input during play.
            Input.multiTouchEnabled = false;

            // NOTE: チュートリアルの最後のTitle再生後に実行される
            this.GetPresenter().OnUnloadSushiTutorialSceneAsObservable()
                .Take(1)
                .Subscribe(_ =>
                {
                    // Because of Take(1), the show event and the start timeline happen only for
                    // the first tutorial unload.
                    JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventShow(
                        "sushi"
                    );

                    this.GetPresenter().StopMusic();

                    this.GetPresenter().GetPlayableDirector(TimelineName.Sushi.ShowStart).Play();
                });

            // NOTE: タイムライン再生終了後に実行される
            this.GetPresenter().GetPlayableDirector(TimelineName.Sushi.ShowStart).OnGraphStopAsObservable()
                .Subscribe(_ =>
                {
                    Singleton<EventActivator>.Instance.Activate();

                    // NOTE: ゲーム開始時にBGMを再生
                    this.GetPresenter().PlayMusic(MusicName.Sushi, true);

                    this.GetPresenter().StartGame();
                });

            // The presenter's half-time signal triggers an order delivery.
            this.GetPresenter().OnEndHalfTimeLimitAsObservable()
                .Subscribe(_ => this.GetPresenter().DeliverOrderSushi());

            this.GetPresenter().OnEndTimeLimitAsObservable()
                .Subscribe(_ =>
                {
                    JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventScore(
                        "sushi",
                        this.GetPresenter().GetScore()
                    );
                    
                    // Input is switched off before the finish timeline, so taps can't reach the
                    // game while it plays.
                    Singleton<EventActivator>.Instance.Deactivate();

                    this.GetPresenter().SetScore();

                    this.GetPresenter().GetPlayableDirector(TimelineName.Sushi.ShowFinish).Play();
                });

            // NOTE: タイムライン再生終了後に実行される
            this.GetPresenter().GetPlayableDirector(TimelineName.Sushi.ShowFinish).OnGraphStopAsObservable()
                .Subscribe(_ => this.GetPresenter().TransitionToResultScene());
        }
    }

    public static class ViewExtension
    {
        /// <summary>
        /// Every view, whatever its type, gets the singleton controller's presenter, so the
        /// Controller must exist before any view calls this.
        /// </summary>
        public static SushiPresenter GetPresenter(this IView view) => Controller.Instance.Presenter;
    }
}
