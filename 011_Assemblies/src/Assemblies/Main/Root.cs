using System.Collections;
using UniRx;
using UnityEngine;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;

namespace Assemblies.Main
{
	/// <summary>
	/// Root of the Main scene: the title town, or the menu when a pavilion came back in menu mode.
	/// </summary>
	public class Root : TransitionRoot<Assemblies.Common.Transition.Container>
	{
		public static Root instance { get; private set; }

		public void Update()
		{
			keyEventManager.InvokeKeyEvent();
		}

		public override void Awake()
		{
			base.Awake();
			instance = this;
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			// The menu when a pavilion came back in menu mode, else the title town. The older app's
			// own splash is not shown: the Main scene opens from the Top menu, which has shown its own.
			if (Models.Main.Top.instance.launchMode == Models.Main.Top.LaunchMode.Menu) {
				RetrieveMenu(ZennoVik.UI.Menu.Container.LaunchType.Direct);
				ShowContainer<ZennoVik.UI.Menu.Container>();
			} else {
				ShowContainer<Top.Container>();
			}
		}

		/// <summary>
		/// The title's start button: the town gives way to the pavilion menu.
		/// </summary>
		public void ToggleContainerTitleToMenu()
		{
			Models.Main.Top.instance.launchMode = Models.Main.Top.LaunchMode.Menu;
			RetrieveMenu(ZennoVik.UI.Menu.Container.LaunchType.Normal);
			ToggleContainer<ZennoVik.UI.Menu.Container, Top.Container>();
		}

		/// <summary>
		/// The menu's back button: the menu gives way to the title town.
		/// </summary>
		public void ToggleContainerMenuToTitle()
		{
			Models.Main.Top.instance.launchMode = Models.Main.Top.LaunchMode.Title;
			ToggleContainer<Top.Container, ZennoVik.UI.Menu.Container>();
		}

		/// <summary>
		/// A pavilion tapped on the menu: the Download screen over the menu fetches what it lacks, then
		/// loads its scene.
		/// </summary>
		public void StartPavilion(string pavilionName)
		{
			Models.Main.Top.instance.selectedPavilionName = pavilionName;
			ShowContainer<Download.Container>();
		}

		/// <summary>
		/// What the older app's start did before its menu: the menu retrieved, from the remote API when
		/// connected, else from the copy in StreamingAssets, and the menu told how it was reached (Direct
		/// when the scene opens on it, Normal from the title) and given this Root's handlers for its
		/// back button and its pavilions. The menu prepares once all are set.
		/// </summary>
		private void RetrieveMenu(ZennoVik.UI.Menu.Container.LaunchType launchType)
		{
			(ZennoVik.Utilities.HTTP.isConnected ? ZennoVik.UI.Menu.Container.RetrieveFromRemoteAPI() : ZennoVik.UI.Menu.Container.RetrieveFromStreamingAssets())
				.Subscribe(_ => { }, Debug.LogException);
			sequence.InitOrLoad("MenuLaunchType").WaitForResult(() => GetContainer<ZennoVik.UI.Menu.Container>() != null)
				.Add(() => {
					var menu = GetContainer<ZennoVik.UI.Menu.Container>();
					menu.onCloseMenu = ToggleContainerMenuToTitle;
					menu.onStartPavilion = StartPavilion;
					menu.CurrentLaunchType = launchType;
				}).Run();
		}

		/// <summary>
		/// Back key on the title: asks whether to leave the app.
		/// </summary>
		public bool ConfirmBackToExit()
		{
			ZennoVik.Utilities.UI.ShowDialog(I18N.GetString("Dialog.Exit.Message"), I18N.GetString("Dialog.Exit.Title"),
				I18N.GetString("Dialog.Exit.ButtonPositive"), I18N.GetString("Dialog.Exit.ButtonNegative"),
				() => { UnityEngine.Application.Quit(); return true; },
				() => { HideContainer<ZennoVik.UI.Dialog.Container>(); return true; },
				backgroundColor: Color.black);
			return true;
		}
	}
}
