/*
 * Drives the title screen: it logs analytics events under the fixed scene name "title", moves to
 * the menu, opens the parents screen additively, hands off to the JalsaTia pavilion, and decides
 * when the escape key may act. The nested Factory fills every use case before the presenter is
 * used, so each method relies on those properties being set. The routing use case is the shared
 * state: ToParents loads a scene through it, and EnableEscapeKey asks it which overlay scenes are
 * loaded.
 */
using System;
using UnityModule;
using UnityEngine;
using UnityEngine.SceneManagement;
using UniRx;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Util;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using JalsaTia.Common.Projects.Application.Enumerates;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
	/// <summary>
	/// タイトルプレゼンター
	/// </summary>
	public class TitlePresenter : IButtonTransitionPresenter, IMusicPresenter<MusicName>, ITitleAdvertiseLoadablePresenter, IParentalGateControllablePresenter, IAnalyticsPresenter
	{
		/// <summary>
		/// トランジションユースケース
		/// </summary>
		public TransitionUseCase TransitionUseCase { get; private set; }
		/// <summary>
		/// 音楽ユースケース
		/// </summary>
		public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

		/// <summary>
		/// ルーティングユースケース
		/// </summary>
		public IRoutingUseCase RoutingUseCase { get; private set; }

		/// <summary>
		/// バナーユースケース
		/// </summary>
		public IBannerUseCase BannerUseCase { get; private set; }
		/// <summary>
		/// タイトルアドバタイズユースケース
		/// </summary>
		public ITitleAdvertiseUseCase AdvertiseUseCase { get; private set; }

		/// <summary>
		/// Used only by LoadJalsaTiaScene; it is the only use case here kept private.
		/// </summary>
		IPavilionLoaderUseCase PavilionLoaderUseCase { get; set; }

		/// <summary>
		/// [Analytics]シーン名。
		/// </summary>
		public string AnalyticsSceneName { get { return "title"; } }

		/// <summary>
		/// Only logs a show event tagged "title"; no use case is involved.
		/// </summary>
		public void Load()
		{
			FirebaseAnalytics<Util.FirebaseAnalytics>.Instance.LogEventShow(AnalyticsSceneName);
		}

		/// <summary>
		/// メニュー画面に遷移する。
		/// </summary>
		public void ToMenu()
		{
			FirebaseAnalytics<Util.FirebaseAnalytics>.Instance.LogEventTap(AnalyticsSceneName, "start");
			TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
		}

		/// <summary>
		/// タイトル保護者画面に遷移する
		/// </summary>
		public void ToParents()
		{
			// The qualified name is computed once so that the load and the unload subscription
			// target the same scene.
			var sceneName = SceneName.Title_Parents.GetFullQualifiedSceneName();
			FirebaseAnalytics<Util.FirebaseAnalytics>.Instance.LogEventTap(AnalyticsSceneName, "parent");
			RoutingUseCase.LoadScene(sceneName, LoadSceneMode.Additive);
			// The subscription is made after the additive load, so EventActivator is activated
			// again once that parents scene is unloaded.
			RoutingUseCase.OnUnloadSceneAsObservable(sceneName).Subscribe(_ => Singleton<EventActivator>.Instance.Activate());
		}


		public void LoadJalsaTiaScene()
		{
			// Music is stopped before the pavilion load is requested.
			this.StopMusic();
			PavilionLoaderUseCase.Load(ProjectName.JalsaTia);
		}

		public bool EnableEscapeKey()
		{
			// True only when neither the parents scene nor the title advertise scene is loaded; if
			// either overlay is open, escape is disabled.
			return !LoadedTitleParentScene() && !LoadedTitleAdvertiseScene();
		}

		bool LoadedTitleParentScene()
		{
			return RoutingUseCase.HasLoaded(SceneName.Title_Parents.GetFullQualifiedSceneName());
		}

		bool LoadedTitleAdvertiseScene()
		{
			// This scene is checked by a literal name, not through the SceneName enum used for the
			// parents scene.
			return RoutingUseCase.HasLoaded("Common_TitleAdvertise");
		}



		public class Factory : DefaultPresenterFactory<TitlePresenter>
		{
			/// <summary>
			/// As a nested type, the factory may set the presenter's private setters. Each use case
			/// is a fresh instance from its own factory, and PavilionLoaderUseCase is assigned only
			/// here.
			/// </summary>
			protected override void Initialize(TitlePresenter instance)
			{
				base.Initialize(instance);
				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
				instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
				instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
				instance.BannerUseCase = new BannerUseCase.Factory().Create();
				instance.AdvertiseUseCase = new TitleAdvertiseUseCase.Factory().Create();
				instance.PavilionLoaderUseCase = new PavilionLoaderUseCase.Factory().Create();
			}
		}
	}
}
