using System.Collections;
using System.Collections.Generic;
using Firebase.Analytics;
using Firebase.Utility;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Assemblies.Main.Caravan;
using ZennoVik.Libraries;
using ZennoVik.UI.Menu;
using ZennoVik.UI.CommonLinks;
using ZennoVik.Utilities;
using UniRx;
using UnityEngine;
using UnityModule;

namespace Assemblies.Main.Top
{
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		#region Exposed Variables

		private static Container _instance = null;
		public static Container instance {
			get {
				return _instance;
			}
		}

		/// <summary>
		/// Must not exceed the four slots in Cloud's position lists.
		/// </summary>
		private const int CLOUD_COUNT = 4;

		#endregion

		#region Flag

		/// <summary>
		/// Once the menu is shown, the parent and exhibitor screens can no longer be opened from
		/// here.
		/// </summary>
		private bool isShownMenu;

		#endregion

		#region Lifecycle

		public override void Awake()
		{
			_instance = this;
		}

		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() => {
				// Back key asks whether to exit the app.
				Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToExit);
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			// Firebaseクラッシュ対策(Pavilionごとに設定する想定)
			UnityModule.SingletonMonoBehaviour<LifecycleHandler>.Instance.SetCurrentPavilionAndScreen("top", "main");

			FirebaseAnalytics.LogEvent("show", new Parameter[] {
				new Parameter("pavilion", "top"),
				new Parameter("screen", "main")
			});

			// Menu data is fetched with up to three retries; cleanup runs only on success.
			ZennoVik.UI.Menu.Container.RetrieveFromRemoteAPI()
			             .Retry(3)
			             .Subscribe(_ => {
				ZennoVik.UI.Menu.Container.CleanUp();
			});

			ResourceLoader.instance.PlayBGM("Main/Top/BGM_title");

			Models.Main.Top.instance.Initialize();

			Instantiate<Background>();
			Instantiate<BackgroundRoad>();

			#region Cloud

			// Shuffle before the clouds receive their indices.
			Cloud.ShufflePositionList();
			for (int index = 0; index < CLOUD_COUNT; index++) {
				var cloud = Instantiate<Cloud>();
				cloud.index = index;
				cloud.generateType = Cloud.GenerateType.BeforeRender;
			}

			// Loops forever, spawning a cloud every 2.5 to 5 seconds.
			GenerateRandomCloud();

			#endregion

			#region Town

			for (int index = 0; index < Models.Main.Top.TOWN_POSITION_LIST.Count; index++) {
				var town = Instantiate<Town>();
				town.index = index;
			}

			#endregion

			Instantiate<TargetAge>();

			ZennoVik.Utilities.UI.AppLink(
				container: this,
				type: ZennoVik.UI.CommonLinks.AppLink.Type.ExternalAdvertise,
				mode: ZennoVik.UI.CommonLinks.AppLink.Mode.Icon,
				anchor: ZennoVik.Assemblies.Core.Rect.Anchor.BottomLeft,
				position: new Vector2(160f, 160f),
				size: new Vector2(224f, 224f),
				zIndex: 100
			);

			// Title, voice and buttons appear in timed steps; Start comes last, a second after the
			// other buttons.
			sequence.InitOrLoad("Init").Wait(1f).Add(() => {
				Instantiate<ImgGokkochan>();
				Instantiate<Title>();
			}).Wait(0.5f).PlayVoice("Main/Top/VO_title").Wait(0.5f).Add(() => {
				Instantiate<ButtonSupport>();
				Instantiate<ButtonForParent>();
				Instantiate<ButtonForExhibitor>();
			}).Wait(1f).Add(() => {
				Instantiate<ButtonStart>();
			}).Run();
		}

		#endregion

		private void GenerateRandomCloud()
		{
			sequence.InitOrLoad("GenerateRandomCloud", isLoop: true).AddWithWait(() => {
				var cloud = Instantiate<Cloud>();
				cloud.generateType = Cloud.GenerateType.AfterRender;
				return Random.Range(2.5f, 5f);
			}).Run();
		}

		public void ShowMenu()
		{
			// Guards against a second tap toggling to the menu twice.
			if (isShownMenu) {
				return;
			}
			isShownMenu = true;

			Root.instance.HideContainer<Assemblies.Main.ForParent.Container>();
			Root.instance.ToggleContainerTitleToMenu();
		}

		public void ShowForParent()
		{
			if (isShownMenu) {
				return;
			}
			Root.instance.ShowContainer<Assemblies.Main.ForParent.Container>();
		}

		public void ShowForExhibitor()
		{
			if (isShownMenu) {
				return;
			}
			Root.instance.ShowContainer<Assemblies.Main.ForExhibitor.Container>();
		}
	}
}
