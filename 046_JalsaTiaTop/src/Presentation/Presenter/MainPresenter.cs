using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Generics.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using System;
using System.Linq;
using ExtraUniRx;
using JalsaTia.Academy.Application.Enumerate;
using JalsaTia.Common.Advertise.Domain.Model;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.Download.Domain.UseCase;
using JalsaTia.Common.Download.Presentation.Presenter;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Common.Projects.Data.Entity;
using JalsaTia.Top.Application.Enumerate;
using JalsaTia.Top.Domain.Model;
using JalsaTia.Top.Domain.UseCase;
using UnityEngine;
using UnityEngine.SceneManagement;
using UniRx;
using UnityModule;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using UnityModule.ContextManagement;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Top.Utility;

namespace JalsaTia.Top.Presentation.Presenter
{
	/// <summary>
	/// MainPresenter
	/// </summary>
	public partial class MainPresenter :
		ITitleAdvertiseLoadablePresenter,
		IParentalGateControllablePresenter,
		IDialogControllablePresenter,
		IDownloadEventPresenter,
		IMusicPresenter<MusicName>
	{
		/// <summary>
		/// OnCreatePavilionSubject
		/// </summary>
		private Subject<Tuple<ScrollDirection, IPavilionBannerInformationModel>> OnCreatePavilionSubject { get; } = new Subject<Tuple<ScrollDirection, IPavilionBannerInformationModel>>();

		/// <summary>
		/// OnRemovePavilionSubject
		/// </summary>
		private Subject<Tuple<ScrollDirection>> OnRemovePavilionSubject { get; } = new Subject<Tuple<ScrollDirection>>();

		/// <summary>
		/// PavilionUseCase
		/// </summary>
		private PavilionUseCase PavilionUseCase { get; set; }

		/// <summary>
		/// PickupPavilionUseCase
		/// </summary>
		private PavilionUseCase PickupPavilionUseCase { get; set; }

		/// <summary>
		/// ZennoVikAppUseCase
		/// </summary>
		private IZennoVikAppUseCase ZennoVikAppUseCase { get; set; }

		/// <summary>
		/// RoutingUseCase
		/// </summary>
		public IRoutingUseCase RoutingUseCase { get; private set; }

		/// <summary>
		/// BannerUseCase
		/// </summary>
		public IBannerUseCase BannerUseCase { get; private set; }

		/// <summary>
		/// InformationUseCase
		/// </summary>
		private IBannerUseCase InformationUseCase { get; set; }

		/// <summary>
		/// AdvertiseUseCase
		/// </summary>
		public ITitleAdvertiseUseCase AdvertiseUseCase { get; private set; }

		/// <summary>
		/// PavilionLoaderUseCase
		/// </summary>
		private IPavilionLoaderUseCase PavilionLoaderUseCase { get; set; }

		/// <summary>
		/// NotificationUseCase
		/// </summary>
		private INotificationUseCase NotificationUseCase { get; set; }

		/// <summary>
		/// ContentPositionUseCase
		/// </summary>
		private IGenericStateUseCase<ContentPosition> ContentPositionUseCase { get; set; }

		/// <summary>
		/// DownloadEventUseCase
		/// </summary>
		public IDownloadEventUseCase DownloadEventUseCase { get; private set; }

		/// <summary>
		/// MusicUseCase
		/// </summary>
		public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

		/// <summary>
		/// OnCreatePavilionAsObservable
		/// </summary>
		public IObservable<Tuple<ScrollDirection, IPavilionBannerInformationModel>> OnCreatePavilionAsObservable => OnCreatePavilionSubject;

		/// <summary>
		/// OnRemovePavilionAsObservable
		/// </summary>
		public IObservable<Tuple<ScrollDirection>> OnRemovePavilionAsObservable => OnRemovePavilionSubject;

		/// <summary>
		/// OnChangeContentPositionAsObservable
		/// </summary>
		private ICachedObservable<ContentPosition> onChangeContentPositionAsObservable;
		/// <summary>
		/// The first read wraps ContentPositionUseCase's change stream with Cache() and stores the
		/// wrapper. Every later read returns that same object, so all subscribers share one
		/// wrapper. The first read must come after the factory has assigned the use case.
		/// </summary>
		public ICachedObservable<ContentPosition> OnChangeContentPositionAsObservable =>
				onChangeContentPositionAsObservable ??
				(onChangeContentPositionAsObservable = ContentPositionUseCase.OnChangeAsObservable().Cache());

		/// <summary>
		/// OnLoadPavilionListAsObservable
		/// </summary>
		public IObservable<IPavilionBannerModelListModel> OnLoadPavilionListAsObservable =>
				PavilionUseCase.OnLoadPavilionListAsObservable;

		/// <summary>
		/// OnLoadPickupPavilionListAsObservable
		/// </summary>
		public IObservable<IPavilionBannerModelListModel> OnLoadPickupPavilionListAsObservable =>
				PickupPavilionUseCase.OnLoadPavilionListAsObservable;

		/// <summary>
		/// OnChangePavilionsNextScrollPositionAsObservable
		/// </summary>
		public IObservable<float> OnChangePavilionsNextScrollPositionAsObservable =>
				PavilionUseCase.OnChangeNextScrollPositionAsObservable;

		/// <summary>
		/// OnCancelScrollPavilionsAsObservable
		/// </summary>
		public IObservable<Unit> OnCancelScrollPavilionsAsObservable =>
				PavilionUseCase.OnCancelScrollAsObservable;

		/// <summary>
		/// OnLoadZennoVikAppBlockListAsObservable
		/// </summary>
		public IObservable<IZennoVikAppIconBlockListModel> OnLoadZennoVikAppBlockListAsObservable =>
				ZennoVikAppUseCase.OnLoadBlockListAsObservable;

		/// <summary>
		/// OnLoadPickupAppAsObservable
		/// </summary>
		public IObservable<IAppModel> OnLoadPickupAppAsObservable =>
				ZennoVikAppUseCase.OnLoadPickupAsObservable;

		/// <summary>
		/// OnSnapZennoVikAppsAsObservable
		/// </summary>
		public IObservable<Vector2> OnSnapZennoVikAppsAsObservable =>
				ZennoVikAppUseCase.OnSnapPositionAsObservable;

		/// <summary>
		/// OnLoadInformationAsObservable
		/// </summary>
		private ICachedObservable<IBannerModel> onLoadInformationAsObservable;
		/// <summary>
		/// This follows the same lazy pattern as the content position stream. One Cache() wrapper
		/// over InformationUseCase's banner stream is created on first read and then reused.
		/// </summary>
		public ICachedObservable<IBannerModel> OnLoadInformationAsObservable =>
				onLoadInformationAsObservable ??
				(onLoadInformationAsObservable = InformationUseCase.OnLoadBannerModelAsObservable().Cache());

		/// <summary>
		/// OnChangeScrollIndexAsObservable
		/// </summary>
		public IObservable<int> OnChangeScrollIndexAsObservable =>
				PavilionUseCase.OnChangeScrollIndexAsObservable;

		/// <summary>
		/// OnChangePavilionScrollModeAsObservable
		/// </summary>
		public IObservable<PavilionScrollMode> OnChangePavilionScrollModeAsObservable =>
				PavilionUseCase.OnChangePavilionScrollModeAsObservable;

		/// <summary>
		/// CurrentPavilionScrollMode
		/// </summary>
		public PavilionScrollMode CurrentPavilionScrollMode => PavilionUseCase.CurrentPavilionScrollMode;

		/// <summary>
		/// OnTapContentSlider
		/// </summary>
		public void OnTapContentSlider() =>
				ContentPositionUseCase.Change((ContentPosition)((int)ContentPositionUseCase.GetCurrent() * -1), false);

		/// <summary>
		/// OnTapPavilionBanner
		/// </summary>
		/// <param name="projectName">ProjectName</param>
		public void OnTapPavilionBanner(ProjectName projectName) =>
				PavilionLoaderUseCase.Load(projectName);

		/// <summary>
		/// OnTapZennoVikAppIcon
		/// </summary>
		/// <param name="appModel">IAppModel</param>
		/// <param name="triggerName">string</param>
		public void OnTapZennoVikAppIcon(IAppModel appModel, string triggerName)
		{
			// On Android the app is launched at once. On other platforms the launch runs only from
			// the parental gate's success callback, labelled with "top" and the trigger name.
			if (UnityEngine.Application.platform == RuntimePlatform.Android)
			{
				LaunchApplication(appModel, triggerName);
			}
			else
			{
				// The lambda captures appModel and triggerName, so the launch uses the values from
				// the tap even though it runs later.
				this.OpenParentalGate(() => LaunchApplication(appModel, triggerName), "top", triggerName);
			}
		}

		/// <summary>
		/// OnTapButtonMenu
		/// </summary>
		public void OnTapButtonMenu()
		{
			// The tap is logged before routing.
			FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap("main", "button_menu");
			// Loading additively keeps the main scene loaded underneath. LoadedAdditiveScene later
			// checks for such scenes to decide whether the quit dialog may show.
			RoutingUseCase.LoadScene(SceneName.Main_Menu, LoadSceneMode.Additive);
		}

		/// <summary>
		/// OnTapButtonTenant
		/// </summary>
		public void OnTapButtonTenant()
		{
			FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap("main", "button_tenant");
			// The tenant scene is also loaded additively. MainTenantPresenter's back button
			// unloads it again.
			RoutingUseCase.LoadScene(SceneName.Main_Tenant, LoadSceneMode.Additive);
		}

		/// <summary>
		/// OnTapButtonMovePavilions
		/// </summary>
		/// <param name="scrollDirection">ScrollDirection</param>
		public void OnTapButtonMovePavilions(ScrollDirection scrollDirection)
		{
			FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap("main", "button_move_pavilion_banners");
			// PavilionUseCase moves the banners one way. Its scroll position and index changes
			// come back through the OnChange observables above.
			PavilionUseCase.Move(scrollDirection);
		}

		/// <summary>
		/// OnTapButtonMoveZennoVikAppBlocks
		/// </summary>
		/// <param name="scrollDirection">ScrollDirection</param>
		public void OnTapButtonMoveZennoVikAppBlocks(ScrollDirection scrollDirection)
		{
			FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap("main", "button_move_zennovik_app_blocks");
			// The app-block move is logged under its own event name, separate from the pavilion
			// move.
			ZennoVikAppUseCase.Move(scrollDirection);
		}

		/// <summary>
		/// OnScrollPavilions
		/// </summary>
		/// <param name="scrollPosition">Vector2</param>
		public void OnScrollPavilions(Vector2 scrollPosition) =>
				PavilionUseCase.Scroll(scrollPosition);

		/// <summary>
		/// OnBeginScrollZennoVikApps
		/// </summary>
		/// <param name="currentNormalizedPosition">Vector2</param>
		public void OnBeginScrollZennoVikApps(Vector2 currentNormalizedPosition) =>
				ZennoVikAppUseCase.BeginScroll(currentNormalizedPosition);

		/// <summary>
		/// OnEndScrollZennoVikApps
		/// </summary>
		/// <param name="currentNormalizedPosition">Vector2</param>
		public void OnEndScrollZennoVikApps(Vector2 currentNormalizedPosition) =>
				ZennoVikAppUseCase.EndScroll(currentNormalizedPosition);

		/// <summary>
		/// CanScrollZennoVikApps
		/// </summary>
		/// <param name="scrollDirection">ScrollDirection</param>
		/// <returns>bool</returns>
		public bool CanScrollZennoVikApps(ScrollDirection scrollDirection)
		{
			// Previous needs an index above 0, and Next needs an index below the last block. With
			// 4 blocks, Previous is allowed at indices 1 to 3 and Next at 0 to 2. With 1 block
			// neither is allowed. With 0 blocks the bound is -1, so Next is never allowed.
			// OnChangeZennoVikAppButtonVisibilityAsObservable applies the same test to each new
			// index, reading the block count at that moment.
			return (scrollDirection == ScrollDirection.Previous && ZennoVikAppUseCase.CurrentIndex > 0) ||
					(scrollDirection == ScrollDirection.Next && ZennoVikAppUseCase.CurrentIndex < ZennoVikAppUseCase.GetBlocksCount() - 1);
		}

		/// <summary>
		/// OnChangeZennoVikAppButtonVisibilityAsObservable
		/// </summary>
		/// <param name="scrollDirection">ScrollDirection</param>
		/// <returns>IObservable<bool></returns>
		public IObservable<bool> OnChangeZennoVikAppButtonVisibilityAsObservable(ScrollDirection scrollDirection) =>
				ZennoVikAppUseCase.OnChangeIndex
						.Select(x => (scrollDirection == ScrollDirection.Previous && x > 0) ||
								(scrollDirection == ScrollDirection.Next && x < ZennoVikAppUseCase.GetBlocksCount() - 1));

		/// <summary>
		/// OnStartPavilions
		/// </summary>
		public void OnStartPavilions()
		{
			// These subscriptions relay banner creation and removal from the use case into the
			// presenter's own subjects, which the view watches. They are made before the list is
			// loaded, so events raised by LoadPavilionList below are already forwarded.
			PavilionUseCase.OnCreatePavilionBannerAsObservable.Subscribe(x =>
				OnCreatePavilionSubject.OnNext(x)
			);

			PavilionUseCase.OnRemovePavilionBannerAsObservable.Subscribe(x =>
				OnRemovePavilionSubject.OnNext(x)
			);

			// The main list is required. If it cannot be rendered, an error dialog with a retry
			// button is shown in place of the load.
			if (PavilionUseCase.CanRenderPavilionList())
			{
				PavilionUseCase.LoadPavilionList();
			}
			else
			{
				//オンライン必須
				this.OpenDialog("エラー",
								"アプリ起動に必要なデータの\n読み込みに失敗しました。\n通信環境の良い場所で再度お試しください。",
								"リトライ", () =>
				{
					// The retry callback reactivates the EventActivator singleton and returns
					// whether the list can now be rendered. That bool goes back to the dialog.
					Singleton<EventActivator>.Instance.Activate();
					return PavilionUseCase.CanRenderPavilionList();
				}, () =>
				{
					// The final dialog callback loads the list, the same call as the direct path
					// above.
					PavilionUseCase.LoadPavilionList();
				});
			}

		}

		/// <summary>
		/// OnStartPickupPavilion
		/// </summary>
		public void OnStartPickupPavilion()
		{
			// Unlike the main list, the pickup list is simply skipped when it cannot be rendered,
			// with no dialog and no retry.
			if (PickupPavilionUseCase.CanRenderPavilionList())
			{
				PickupPavilionUseCase.LoadPavilionList();
			}
		}

		/// <summary>
		/// OnStartPickupApp
		/// </summary>
		public void OnStartPickupApp() =>
				ZennoVikAppUseCase.LoadPickupApp();

		/// <summary>
		/// OnStartZennoVikAppIconBlocks
		/// </summary>
		public void OnStartZennoVikAppIconBlocks() =>
				ZennoVikAppUseCase.LoadZennoVikApps();

		/// <summary>
		/// SnapPavilionBanners
		/// </summary>
		/// <param name="velocity">Vector2</param>
		public void SnapPavilionBanners(Vector2 velocity) =>
				PavilionUseCase.Snap(velocity);

		/// <summary>
		/// LoadInformation
		/// </summary>
		public void LoadInformation() =>
				InformationUseCase.LoadBannerModel("top_information");

		/// <summary>
		/// ShowNotificationIfNeeded
		/// </summary>
		/// <param name="id">int</param>
		public void ShowNotificationIfNeeded(int id)
		{
			// Nothing happens for an id that has already been shown. Otherwise the notification is
			// shown and the title advertise scene is loaded right after it.
			if (!NotificationUseCase.HasShown(id))
			{
				NotificationUseCase.Show(id);
				this.LoadTitleAdvertiseScene();
			}
		}

		/// <summary>
		/// QuitApplication
		/// </summary>
		public void QuitApplication() =>
				UnityEngine.Application.Quit();

		/// <summary>
		/// CanShowQuitApplicationDialog
		/// </summary>
		/// <returns>bool</returns>
		public bool CanShowQuitApplicationDialog() =>
				!LoadedAdditiveScene() &&
						!LoadedTitleAdvertiseScene() &&
						!this.HasDialogShown();

		/// <summary>
		/// ChangePavilionScrollMode
		/// </summary>
		/// <param name="pavilionScrollMode">PavilionScrollMode</param>
		public void ChangePavilionScrollMode(PavilionScrollMode pavilionScrollMode) =>
			PavilionUseCase.ChangeScrollMode(pavilionScrollMode);

		/// <summary>
		/// OnTapCheckBanner
		/// </summary>
		public void OnTapCheckBanner()
		{
			// Only on iPhone, and only for links outside the app's own jalsatia scheme, is the
			// parental gate required; in-app deep links and other platforms open directly.
			if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer &&
					!Regex.IsMatch(AdvertiseUseCase.GetBannerModel().RedirectURL.ToString(), "^jalsatia://"))
			{
				// The cancel callback does nothing. The labels passed are the current pavilion
				// name from the analytics helper and "title".
				this.OpenParentalGate(() =>
				{
					// The banner model is read again when the gate succeeds, so the URL used is
					// whichever one is current at that moment.
					OpenURI(AdvertiseUseCase.GetBannerModel().RedirectURL);
				}, () =>
				{
					//NOP
				}, FirebaseAnalytics<FirebaseAnalytics>.Instance.GetPavilionName(), "title");

			}
			else
			{
				// Deep links into the app and all non-iPhone platforms skip the gate.
				OpenURI(AdvertiseUseCase.GetBannerModel().RedirectURL);
			}
		}

		/// <summary>
		/// SetCurrentProject
		/// </summary>
		public void SetCurrentProject()
		{
			// First throws InvalidOperationException if the project context list holds no entry
			// keyed ProjectName.Top.
			ContextManager.CurrentProject = ProjectContextEntityList.Instance.List.First(x => x.Key == ProjectName.Top).Value;
		}

		/// <summary>
		/// LoadedAdditiveScene
		/// </summary>
		/// <returns>bool</returns>
		private bool LoadedAdditiveScene()
		{
			// Returns true if any scene listed for SceneName.Main in AdditiveSceneListMap is
			// loaded, such as the menu or tenant scenes that the button taps open.
			return Application.Constant.AdditiveSceneListMap[SceneName.Main]
					.Any(sceneName => RoutingUseCase.HasLoaded(sceneName));
		}

		/// <summary>
		/// LoadedTitleAdvertiseScene
		/// </summary>
		/// <returns>bool</returns>
		private bool LoadedTitleAdvertiseScene()
		{
			// The title advertise scene is looked up by its name string, not by a SceneName value.
			return RoutingUseCase.HasLoaded("Common_TitleAdvertise");
		}


		/// <summary>
		/// LaunchApplication
		/// </summary>
		/// <param name="appModel">IAppModel</param>
		/// <param name="triggerName">string</param>
		private void LaunchApplication(IAppModel appModel, string triggerName)
		{
			// The app's bundle identifier is logged as the app_identifier parameter, together with
			// the trigger name, before the launch.
			FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap("main", "zennovik_apps", triggerName, new FirebaseAnalytics<FirebaseAnalytics>.Parameter("app_identifier", appModel.AppIdentifierEntity.BundleIdentifier));
			// The launch goes through the AppModelExtensions.Launch extension, which supplies both
			// the launch URL and the failover URL.
			appModel.Launch();
		}

		/// <summary>
		/// OpenURI
		/// </summary>
		/// <param name="uri">Uri</param>
		private void OpenURI(Uri uri)
		{
			// The scheme is lowercased before matching, so the cases only need lowercase labels.
			switch (uri.Scheme.ToLower())
			{
				case "http":
				case "https":
					// Web links are opened externally by Unity.
					UnityEngine.Application.OpenURL(uri.ToString());
					break;
				case "jalsatia":
					string result = Regex.Replace(uri.AbsolutePath, "^/launch/", string.Empty).ToLower();
					// Maps each ProjectName's lowercased name to its name and value, so the lookup
					// ignores case. Two enum names that differ only in case would make
					// ToDictionary throw.
					Dictionary<string, (string, ProjectName)> pairs = Enum.GetValues(typeof(ProjectName)).Cast<ProjectName>().ToDictionary(x => x.ToString().ToLower(), x => (x.ToString(), x));
					// A name that matches no ProjectName throws KeyNotFoundException, and no
					// pavilion is loaded.
					if (!pairs.ContainsKey(result))
					{
						throw new System.Collections.Generic.KeyNotFoundException(string.Format("The key '{0}' does not contains in ProjectName enum.", result));
					}
					// Item2 is the enum value, loaded the same way a pavilion banner tap loads it.
					PavilionLoaderUseCase.Load(pairs[result].Item2);
					break;
				default:
					// Any scheme other than http, https or jalsatia throws.
					throw new System.ArgumentOutOfRangeException(string.Format("The scheme '{0}' could not be handled.", uri.Scheme));
			}
		}

		/// <summary>
		/// Initialize
		/// </summary>
		private void Initialize()
		{
			// The content starts at Lower. OnTapContentSlider toggles the position by multiplying
			// the current value's int by -1, so it switches between a value and its negation.
			ContentPositionUseCase.Change(ContentPosition.Lower, false);
		}
	}
}
