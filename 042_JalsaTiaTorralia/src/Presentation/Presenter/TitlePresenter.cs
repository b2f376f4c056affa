/*
 * Drives the title screen. StartScene plays looping music, re-activates input and sets up
 * watchers. These enable the advertise, start and pavilion buttons, each only after that button's
 * show timeline first stops. Other buttons move on to the introduction scene, hand off to the
 * pavilion loader, or additively load the parent scene; every unload of that scene re-enables the
 * pavilion button and input. The presenter also passes on stamp-count changes and handles two
 * banners: a title banner opened directly, and a movie banner whose click is handled on the next
 * banner load.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.Model;
using CAFU.Routing.Domain.UseCase;
using CAFU.Routing.Utility.Extension;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using UnityEngine;
using UnityEngine.SceneManagement;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.Advertise.Utility.Extension;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using UniRx;
using JalsaTia.Torralia.Application;
using JalsaTia.Torralia.Presentation.View.Component;
using System;
using UniRx.Triggers;
using JalsaTia.Torralia.Application.Enumerate;
using JalsaTia.Torralia.Data.Entity;
using JalsaTia.Torralia.Presentation.Presenter.Component;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torralia.Domain.UseCase;
using JalsaTia.Common.Advertise.Domain.Model;
using JalsaTia.Torralia.Application.Extension;
using AdvertiseSceneName = JalsaTia.Common.Advertise.Domain.Enumerates.SceneName;

namespace JalsaTia.Torralia.Presentation.Presenter
{
  public class TitlePresenter :
    IFirebaseAnalyticsPresenter,
    IMusicPresenter<MusicName>,
    IParentalGateControllablePresenter,
    ITimelinePresenter<TimelineName.Title, TimelineEntity.Title>,
    ITitleAdvertiseLoadablePresenter
  {
    // ---------------------------------------------------------------------
    // Implementation of IFirebasePresenter

    public string AnalyticsSceneName => "title";

    // ---------------------------------------------------------------------
    // Implementation of ITitleAdvertiseLoadablePresenter

    public ITitleAdvertiseUseCase AdvertiseUseCase { get; private set; }

    /// <inheritdoc />
    public bool ButtonAdvertiseEnabled { get; set;}

    // ---------------------------------------------------------------------
    // Implementation of IButtonBackToPavilionPresenter

    /// <inheritdoc />
    public bool ButtonBackToPavilionEnabled { get; set; }

    // ---------------------------------------------------------------------
    // Implementation of IStartButtonLoadablePresenter

    /// <inheritdoc />
    public bool ButtonStartEnabled { get; set; }

    public IBannerUseCase BannerUseCase { get; private set; }

    /// <summary>
    /// Holds the movie advertise place code, the pavilion and trigger names and the registered
    /// click action used by PerformMovieBannerClick.
    /// </summary>
    private ITitleMovieAdvertiseUseCase MovieAdvertiseUseCase { get; set; }

    /// <summary>
    /// Loads the banner model for the movie advertise place code and reports each load through its
    /// observable.
    /// </summary>
    private IBannerUseCase MovieBannerUseCase { get; set; }

    public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

    private IPavilionLoaderUseCase PavilionLoaderUseCase { get; set; }

    public IRoutingUseCase RoutingUseCase { get; private set; }

    private IStampUseCase StampUseCase { get; set; }

    public ITimelineUseCase<TimelineName.Title, TimelineEntity.Title> TimelineUseCase { get; private set; }

    private TransitionUseCase TransitionUseCase { get; set; }

    /// <inheritdoc />
    public class Factory : DefaultPresenterFactory<TitlePresenter>
    {
      /// <inheritdoc />
      protected override void Initialize(TitlePresenter instance)
      {
        // Base initialisation first, then every use case is assigned before the empty Initialize
        // call.
        base.Initialize(instance);
        instance.AdvertiseUseCase = new TitleAdvertiseUseCase.Factory().Create();
        instance.BannerUseCase = new BannerUseCase.Factory().Create();
        instance.MovieBannerUseCase = new BannerUseCase.Factory().Create();
        instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
        instance.PavilionLoaderUseCase = new PavilionLoaderUseCase.Factory().Create();
        instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
        instance.StampUseCase = new StampUseCase.Factory().Create();
        instance.TimelineUseCase = new TimelineUseCase<
          TimelineName.Title,
          TimelineEntity.Title>.Factory().Create();
        instance.MovieAdvertiseUseCase = new TitleMovieAdvertiseUseCase.Factory().Create();
        instance.TransitionUseCase = new TransitionUseCase.Factory().Create();

        instance.Initialize();
      }
    }

    private void Initialize()
    {
    }

    public void StartScene()
    {
      this.PlayMusic(MusicName.bgm_1, isLoop: true);
      UnityModule.Singleton<UnityModule.EventActivator>.Instance.Activate();

      // Each call adds new subscriptions, and the unload watcher has no Take(1), so StartScene is
      // meant to run once per scene start.
      this.StartObservingShowTimelinesStopped();
      this.StartObservingTitleParentUnloaded();
    }

    /// <summary>
    /// ボタンを演出するタイムラインの断片の終了を監視する。
    /// </summary>
    private void StartObservingShowTimelinesStopped()
    {
      // ぽっぷアニメ広告ボタン表示タイムラインの終了を監視する。
      this.GetPlayableDirector(TimelineName.Title.ShowButtonAdvertise)
        .OnBehaviourStopAsObservable()
        .Take(1)
        .Subscribe(_ =>
        {
          // ぽっぷアニメ広告ボタン演出タイムラインの再生が終わったら、
          // そのボタンを押せるようにする。
          this.ButtonAdvertiseEnabled = true;
        });

      // スタートボタン表示タイムラインの終了を監視する。
      this.GetPlayableDirector(TimelineName.Title.ShowButtons)
        .OnBehaviourStopAsObservable()
        .Take(1)
        .Subscribe(_ =>
        {
          // スタートボタンの演出タイムラインの再生が終わったら、
          // スタートボタンを押せるようにする。
          this.ButtonStartEnabled = true;
        });

      // パビリオンへ戻るボタン演出タイムラインの終了を監視する。
      this.GetPlayableDirector(TimelineName.Title.ShowButtonPavilion)
        .OnBehaviourStopAsObservable()
        .Take(1)
        .Subscribe(_ =>
        {
          // パビリオンへ戻るボタン演出タイムラインの再生が終わったら、
          // パビリオンに戻るボタンを押せるようにする。
          this.ButtonBackToPavilionEnabled = true;
        });
    }

    private void StartObservingTitleParentUnloaded()
    {
      // With no Take(1), this runs on every unload of the parent scene, so opening and closing it
      // repeatedly re-enables input each time.
      this.RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Title_Parent)
        .Subscribe(_ =>
        {
          // Restores the pavilion button after the parent scene closes.
          this.ButtonBackToPavilionEnabled = true;
          UnityModule.Singleton<UnityModule.EventActivator>.Instance.Activate();
        });
    }

    public void OnTapButtonPlay()
    {
      // FirebaseAnalytics へログを送信。
      FirebaseAnalytics.Instance.LogEventTap(this.AnalyticsSceneName, "play");

      //次は本編へ
      this.TransitionUseCase.Transition(SceneName.Introduction.GetFullQualifiedSceneName());
    }

    public void OnTapButtonPavilion()
    {
      // Music is stopped before control passes to the pavilion loader.
      this.StopMusic();

      this.PavilionLoaderUseCase.Load(ProjectName.TORRALIA_MAIN);
    }

    public void OnTapButtonParent()
    {
      // FirebaseAnalytics へログを送信。
      FirebaseAnalytics.Instance.LogEventTap(this.AnalyticsSceneName, "parent");

      // Loaded additively so the title stays beneath it; IsLoadedTitleParentScene lets callers
      // check whether it is open.
      this.RoutingUseCase.LoadScene(SceneName.Title_Parent, LoadSceneMode.Additive);
    }

    public bool IsLoadedTitleParentScene()
      => this.RoutingUseCase.HasLoaded(SceneName.Title_Parent);

    /// <summary>
    /// The step may be negative to lower the total; after the change, the all-clear state is reset.
    /// </summary>
    public void DebugUpdateStampCount(int step)
    {
      this.StampUseCase.TotalStampCount += step;
      this.StampUseCase.ResetAllClear();
    }

    /// <summary>
    /// スタンプ数の変更の通知を受け取る <see cref="IObservable{T}"/>を返す。
    ///
    /// スタンプ数の変更は、スタンプ画面から戻ってきた時に起こりうる。
    /// </summary>
    public IObservable<int> OnStampCountChangeAsObservable()
      => this.StampUseCase.TotalStampCountAsObservable();

    // ---------------------------------------------------------------------
    // Implementation of ITitleAdvertiseLoadablePresenter

    /// <inheritdoc />
    public bool IsLoadedTitleAdvertiseScene()
      => this.RoutingUseCase.HasLoaded("Common_TitleAdvertise");

    /// <inheritdoc />
    public void OnClickBanner()
      => UnityEngine.Application.OpenURL(this.AdvertiseUseCase.GetBannerModel().RedirectURL.ToString());

    public void LoadMovieAdvertise()
    {
      // The loaded model arrives through GetMovieBannerModelAsObservable and through any
      // subscription waiting in PerformMovieBannerClick.
      this.MovieBannerUseCase.LoadBannerModel(this.MovieAdvertiseUseCase.GetPlaceCode());
    }
    
    /// <summary>
    /// The names default to empty; PerformMovieBannerClick logs analytics only when a pavilion name
    /// was registered.
    /// </summary>
    public void RegisterMovieAdvertiseAction(string placeCode, Action onBannerClick, string pavilionName = "", string triggerName = "")
    {
      this.MovieAdvertiseUseCase.RegisterAdvertiseAction(placeCode, onBannerClick, pavilionName, triggerName);
    }

    /// <summary>
    /// Exposes the same load notifications that PerformMovieBannerClick subscribes to.
    /// </summary>
    public IObservable<IBannerModel> GetMovieBannerModelAsObservable() => this.MovieBannerUseCase.OnLoadBannerModelAsObservable();

    /// <summary>
    /// Each call adds a subscription with Take(1), so only the next banner load runs the click
    /// handling, once for that call.
    /// </summary>
    public void PerformMovieBannerClick()
    {
      this.MovieBannerUseCase.OnLoadBannerModelAsObservable().Take(1).Subscribe(bannerModel =>
      {
        // Logged under the shared pavilion scene name with the trigger name, and the banner id is
        // widened to long for the parameter.
        if (!string.IsNullOrEmpty(this.MovieAdvertiseUseCase.GetPavilionName()))
        {
          FirebaseAnalytics.Instance.LogEventTap(
            AdvertiseSceneName.Pavilion_Common,
            "banner_icon",
            this.MovieAdvertiseUseCase.GetTriggerName(),
            new FirebaseAnalytics.Parameter("advertise_id", (long)bannerModel.Id));
        }
        // The model is registered before OnBannerClick runs, so it is already handed over when the
        // click action executes.
        this.MovieAdvertiseUseCase.RegisterBannerModel(bannerModel);
        this.MovieAdvertiseUseCase.OnBannerClick();
      });
    }

    public void OnClickMovieBanner()
    {
      // Opens the redirect of the model returned by the movie advertise use case, not the title
      // banner's model used by OnClickBanner.
      UnityEngine.Application.OpenURL(this.MovieAdvertiseUseCase.GetBannerModel().RedirectURL.ToString());
    }
  }
}
