/*
 * Presenter for the title scene. The start button goes through a private subject that the view
 * observes, and starting the game transitions to the menu scene. The parent area is loaded
 * additively over the title, and its unloading can be observed, as can the closing of the common
 * dialog scene. The pavilion button stops music and hands loading to the pavilion loader. The
 * nested Factory assigns every use case.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Renbevia.Application.Enumerates;
using UniRx;
using UnityEngine.SceneManagement;

namespace JalsaTia.Renbevia.Presentation.Presenter {
	public class TitlePresenter : IMusicPresenter<MusicName>,
	ITitleAdvertiseLoadablePresenter,
	IParentalGateControllablePresenter,
	IAnalyticsPresenter,
	IDialogControllablePresenter {
		/// <summary>
		/// Pushed by TapButtonStart and exposed by OnTapButtonStartAsObservable. It is a plain
		/// Subject, so only subscribers present at the moment of the tap see it.
		/// </summary>
		Subject<Unit> TapButtonStartSubject { get; set; } = new Subject<Unit>();

		public TitlePresenter() { }

		public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
		public IRoutingUseCase RoutingUseCase { get; private set; }
		public IBannerUseCase BannerUseCase { get; private set; }
		public ITitleAdvertiseUseCase AdvertiseUseCase { get; private set; }

		ITransitionUseCase TransitionUseCase { get; set; }
		IPavilionLoaderUseCase PavilionLoaderUseCase { get; set; }

		public string AnalyticsSceneName {
			get { return "title"; }
		}

		public void TransitionToStartGame() {
			TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
		}

		public void TapButtonStart() {
			TapButtonStartSubject.OnNext(Unit.Default);
		}

		public void OnClickButtonPavilion() {
			// Music is stopped first so it does not keep playing while the other project loads.
			this.StopMusic();
			PavilionLoaderUseCase.Load(Common.Projects.Application.Enumerates.ProjectName.PretendToTransfarmer);
		}

		/// <summary>
		/// True while either the title advert scene or the parent scene is loaded over the title;
		/// false only when neither is.
		/// </summary>
		public bool LoadedAdditiveScene() {
			return RoutingUseCase.HasLoaded("Common_TitleAdvertise")
				|| RoutingUseCase.HasLoaded(SceneName.Title_Parent.GetFullQualifiedSceneName());
		}

		public IObservable<Unit> OnUnloadCommonDialogSceneAsObservable() {
			return RoutingUseCase.OnUnloadSceneAsObservable("Common_Dialog").AsUnitObservable();
		}

		public IObservable<Unit> OnTapButtonStartAsObservable() {
			return TapButtonStartSubject.AsObservable();
		}

		public void OnTapButtonParent() {
			// Additive mode keeps the title scene loaded underneath;
			// OnUnloadTitleParentSceneAsObservable reports when the parent scene closes.
			RoutingUseCase.LoadScene(SceneName.Title_Parent.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
		}

		public IObservable<Unit> OnUnloadTitleParentSceneAsObservable() {
			return RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Title_Parent.GetFullQualifiedSceneName()).AsUnitObservable();
		}

		public class Factory : DefaultPresenterFactory<TitlePresenter> {
			protected override void Initialize(TitlePresenter instance) {
				base.Initialize(instance);
				instance.MusicUseCase   = new MusicUseCase<MusicName>.Factory().Create();
				instance.AdvertiseUseCase = new TitleAdvertiseUseCase.Factory().Create();
				instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
				instance.BannerUseCase = new BannerUseCase.Factory().Create();
				instance.TransitionUseCase    = new TransitionUseCase.Factory().Create();
				instance.PavilionLoaderUseCase  = new PavilionLoaderUseCase.Factory().Create();
			}
		}
	}
}
