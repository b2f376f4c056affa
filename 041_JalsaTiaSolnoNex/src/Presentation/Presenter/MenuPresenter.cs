/*
 * Backs the main menu: the Make and Practice buttons set the play mode before switching to the
 * Order or Practice scene, and Back returns to Title. It also exposes music, routing, banner and
 * title-advert use cases for the advert and parental-gate presenter interfaces it implements.
 * Building it through its factory calls Destroy on four use-case factories.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Domain.UseCase;

namespace JalsaTia.SolnoNex.Presentation.Presenter
{
	public class MenuPresenter :
		IMusicPresenter<MusicName>,
		ITitleAdvertiseLoadablePresenter,
		IParentalGateControllablePresenter
	{
		private IPlayModeUseCase PlayModeUseCase { get; set; }
		private TransitionUseCase TransitionUseCase { get; set; }
		public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
		public IRoutingUseCase RoutingUseCase { get; private set; }
		public IBannerUseCase BannerUseCase { get; private set; }
		public ITitleAdvertiseUseCase AdvertiseUseCase { get; private set; }

		/// <summary>
		/// The mode is set before the transition starts, so it is already in place when the Order
		/// scene is requested.
		/// </summary>
		public void OnClickButtonMake()
		{
			PlayModeUseCase.SetNormalMode();
			TransitionUseCase.Transition(SceneName.Order.GetFullQualifiedSceneName());
		}

		public void OnClickButtonPractice()
		{
			PlayModeUseCase.SetPracticeMode();
			TransitionUseCase.Transition(SceneName.Practice.GetFullQualifiedSceneName());
		}
		public void OnClickButtonBack()
		{
			TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
		}

		/// <summary>
		/// True when routing reports the Common_TitleAdvertise scene as loaded.
		/// </summary>
		public bool LoadedAdditiveScene()
		{
			return RoutingUseCase.HasLoaded("Common_TitleAdvertise");
		}

		/// <summary>
		/// Calls Destroy on the shared Factory&lt;T&gt; of the evaluation, family, order and
		/// progress-state use cases each time a MenuPresenter is built; the Munch presenter creates
		/// the first three of these through their factories.
		/// </summary>
		private void Initialize()
		{
			Factory<EvaluationUseCase>.Destroy();
			Factory<FamilyUseCase>.Destroy();
			Factory<OrderUseCase>.Destroy();
			Factory<ProgressStateUseCase>.Destroy();
		}

		public class Factory : DefaultPresenterFactory<MenuPresenter>
		{
			protected override void Initialize(MenuPresenter instance)
			{
				base.Initialize(instance);

				instance.PlayModeUseCase = new PlayModeUseCase.Factory().Create();
				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
				instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
				instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
				instance.BannerUseCase = new BannerUseCase.Factory().Create();
				instance.AdvertiseUseCase = new TitleAdvertiseUseCase.Factory().Create();

				instance.Initialize();
			}
		}
	}
}
