/*
 * Drives the menu scene: transitions to the title, fishing and sushi scenes, the stored score, the
 * game type, and a banner movie advertisement. Building it through Factory also calls
 * Factory<T>.Destroy for five game use cases, after this presenter has taken its own ScoreUseCase.
 * The banner flow runs in order. RegisterMovieAdvertiseAction hands a place code and a click
 * action to the advertise use case. LoadMovieAdvertise asks the banner use case to load with that
 * place code. The loaded model reaches the view through GetMovieBannerModelAsObservable and is
 * taken once per tap by OnTapMovieBanner.
 */
using System;
using UniRx;
using UnityEngine;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Domain.UseCase;
using static JalsaTia.Elnotra.Data.Entity.TimelineEntity;
using CAFU.Timeline.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Elnotra.Domain.Model;
using JalsaTia.Common.Advertise.Domain.Model;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Elnotra.Utility;

namespace JalsaTia.Elnotra.Presentation.Presenter
{
    /// <summary>
    /// Besides the timeline and music interfaces, this class implements
    /// IParentalGateControllablePresenter. Its RoutingUseCase is public, while the other presenters
    /// keep theirs private.
    /// </summary>
    public class MenuPresenter : ITimelinePresenter<TimelineName.Menu, Menu>, IMusicPresenter<MusicName>, IParentalGateControllablePresenter
    {
        #region Property
        // タイムラインユースケース
        public ITimelineUseCase<TimelineName.Menu, Menu> TimelineUseCase { get; private set; }

        // BGMユースケース.
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        // ルーティングユースケース.
        public IRoutingUseCase RoutingUseCase { get; private set; }

        // シーン遷移ユースケース.
        private TransitionUseCase TransitionUseCase { get; set; }

        // スコアユースケース.
        private ScoreUseCase ScoreUseCase { get; set; }

        // バナー動画広告ユースケース.
        private IBannerMovieAdvertiseUseCase BannerMovieAdvertiseUseCase { get; set; }

        // バナー動画ユースケース.
        private IBannerUseCase BannerMovieUseCase { get; set; }

        // ゲームタイプユースケース.
        private IGameTypeUseCase GameTypeUseCase { get; set; }

        /// <summary>
        /// バナー動画を再生するか
        /// </summary>
        public bool BannerMovieEnabled { get; set; }
        #endregion

        /// <summary>
        /// タイトルシーンに遷移.
        /// </summary>
        public void TransitionToTitleScene()
        {
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// フィッシングシーンに遷移.
        /// </summary>
        public void TransitionToFishingScene()
        {
            TransitionUseCase.Transition(SceneName.Fishing.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// スシシーンに遷移.
        /// </summary>
        public void TransitionToSushiScene()
        {
            TransitionUseCase.Transition(SceneName.Sushi.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// スコアモデルを取得.
        /// </summary>
        /// <returns>The score model.</returns>
        public IScoreModel GetScoreModel()
        {
            return ScoreUseCase.GetScoreModel();
        }

        /// <summary>
        /// ムービーバナーモデルを取得.
        /// </summary>
        /// <returns>The movie banner model as observable.</returns>
        public IObservable<IBannerModel> GetMovieBannerModelAsObservable()
        {
            return BannerMovieUseCase.OnLoadBannerModelAsObservable();
        }

        /// <summary>
        /// バナー動画をタップ.
        /// </summary>
        public void OnTapMovieBanner()
        {
            // Each tap takes one banner model. The event is logged, the model is registered, and
            // the click action runs only after a model is delivered.
            BannerMovieUseCase.OnLoadBannerModelAsObservable().Take(1).Subscribe(model =>
            {
                // A null or empty pavilion name skips only the analytics event; registration and
                // the click action below still run. The logged event uses GetTriggerName and
                // carries the model's Id as advertise_id.
                if (!String.IsNullOrEmpty(BannerMovieAdvertiseUseCase.GetPavilionName()))
                {
                    // タップ時
                    FirebaseAnalytics.Instance.LogEventTap(JalsaTia.Common.Advertise.Domain.Enumerates.SceneName.Menu, "banner_icon", BannerMovieAdvertiseUseCase.GetTriggerName(), new FirebaseAnalytics.Parameter("advertise_id", model.Id));
                }

                // Registration comes before OnBannerClick, so the click action registered earlier
                // runs only after this model has been handed to the advertise use case.
                BannerMovieAdvertiseUseCase.RegisterBannerModel(model);

                BannerMovieAdvertiseUseCase.OnBannerClick();
            });
        }

        /// <summary>
        /// バナー動画をクリック.
        /// </summary>
        public void OnClickMovieBanner()
        {
            // Reads GetBannerModel at call time and passes its RedirectURL, converted to a string,
            // to Application.OpenURL, which asks the platform to open it.
            Application.OpenURL(BannerMovieAdvertiseUseCase.GetBannerModel().RedirectURL.ToString());
        }

        /// <summary>
        /// 動画広告モデルをロード.
        /// </summary>
        public void LoadMovieAdvertise()
        {
            // The place code comes from BannerMovieAdvertiseUseCase, the object
            // RegisterMovieAdvertiseAction passes placeCode to. The load returns nothing; its
            // model is read through OnLoadBannerModelAsObservable.
            BannerMovieUseCase.LoadBannerModel(BannerMovieAdvertiseUseCase.GetPlaceCode());
        }

        /// <summary>
        /// 動画広告アクションを登録.
        /// </summary>
        public void RegisterMovieAdvertiseAction(string placeCode, Action onBannerClick, string pavilionName = "", string triggerName = "")
        {
            // pavilionName and triggerName default to empty strings. OnTapMovieBanner logs its tap
            // event only when GetPavilionName is non-empty.
            BannerMovieAdvertiseUseCase.RegisterAdvertiseAction(placeCode, onBannerClick, pavilionName, triggerName);
        }

        /// <summary>
        /// ゲームタイプをセット
        /// </summary>
        /// <param name="gameType">Game type.</param>
        public void SetGameType(GameType gameType)
        {
            GameTypeUseCase.SetGameType(gameType);
        }

        /// <summary>
        /// UseCaseをキャッシュから初期化.
        /// </summary>
        private void InitializeUseCases()
        {
            // 客ユースケース.
            Factory<CustomerUseCase>.Destroy();

            // フィッシングユースケース.
            Factory<FishingUseCase>.Destroy();

            // スイミングフィッシュユースケース.
            Factory<SwimmingFishUseCase>.Destroy();

            // スコアユースケース.
            Factory<ScoreUseCase>.Destroy();

            // チュートリアルユースケース.
            Factory<TutorialUseCase>.Destroy();
        }

        public class Factory : DefaultPresenterFactory<MenuPresenter>
        {
            protected override void Initialize(MenuPresenter instance)
            {
                // base.Initialize runs first, then the eight use cases are created through their
                // own factories.
                base.Initialize(instance);

                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Menu, Menu>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.ScoreUseCase = new ScoreUseCase.Factory().Create();
                instance.BannerMovieAdvertiseUseCase = new BannerMovieAdvertiseUseCase.Factory().Create();
                instance.BannerMovieUseCase = new BannerUseCase.Factory().Create();
                instance.GameTypeUseCase = new GameTypeUseCase.Factory().Create();

                // Runs after every use case above has been created, so this presenter keeps the
                // ScoreUseCase it already took even though Factory<ScoreUseCase>.Destroy is among
                // the five calls. This presenter holds none of the Customer, Fishing, SwimmingFish
                // or Tutorial use cases that are also destroyed.
                instance.InitializeUseCases();
            }
        }
    }
}
