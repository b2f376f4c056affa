/*
 * Entry point of the pavilion scene. Awake registers this object as both the pavilion's and the
 * framework's current root and logs the launch. Perform counts the play, logs the launch again and
 * opens the title container. Each frame, Update hands key input to the key event manager, which is
 * how Escape handlers registered by containers reach ConfirmBackToTitle. PerformBackToMainScene
 * leaves the pavilion for the main scene.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Legacy.Common;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion04
{
	public class Root : TransitionRoot<Assemblies.Common.Transition.Container>
	{
		public const string COMMON_RESOURCE_PREFIX = "Pavilion04/Common/";

		/// <summary>
		/// Set in Awake and stays null until then.
		/// </summary>
		private static Root _instance = null;

		public Root() : base()
		{
		}

		public static Root instance
		{
			get
			{
				return _instance;
			}
		}

		public void Update()
		{
			keyEventManager.InvokeKeyEvent();
		}

		public override void Awake()
		{
			base.Awake();
			_instance = this;
			ZennoVik.Assemblies.Core.Root.currentRoot = this;
			FlurryManager.logEvent("Launch:Pavilion:04");
		}

		public override void Prepare()
		{
			base.Prepare();
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			Utility.API.SendCountPlay(516);
			SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.Launch, "Pavilion:04", 0);
			ShowContainer<Assemblies.Pavilion04.Title.Container>();
		}

		/// <summary>
		/// T is the container currently shown: the positive button swaps it for the title, and the
		/// negative one only closes the dialog. The method returns true at once, and the choice is
		/// handled in the callbacks.
		/// </summary>
		public bool ConfirmBackToTitle<T>() where T : ZennoVik.Assemblies.Core.Container
		{
			FlurryManager.logEvent("View:Pavilion04:Pause");
			string message = I18N.GetString("Dialog.BackToTitle.Message");
			string title = I18N.GetString("Dialog.BackToTitle.Title");
			string buttonPositive = I18N.GetString("Dialog.BackToTitle.ButtonPositive");
			string buttonNegative = I18N.GetString("Dialog.BackToTitle.ButtonNegative");
			ZennoVik.UI.Dialog.Container.OnSingleTapButtonDelegate buttonPositiveCallback = delegate()
			{
				FlurryManager.logEvent("Action:Tap:Pavilion04:Pause:Positive");
				ToggleContainer<Assemblies.Pavilion04.Title.Container, T>();
				return true;
			};
			ZennoVik.UI.Dialog.Container.OnSingleTapButtonDelegate buttonNegativeCallback = delegate()
			{
				FlurryManager.logEvent("Action:Tap:Pavilion04:Pause:Negative");
				HideContainer<ZennoVik.UI.Dialog.Container>();
				return true;
			};
			ZennoVik.Utilities.UI.ShowDialog(message, title, buttonPositive, buttonNegative, buttonPositiveCallback, buttonNegativeCallback, null, Color.black, 0.75f, 60, 75, 60, null, null, null, null, TextAnchor.MiddleCenter, false, true, null);
			return true;
		}

		public bool PerformBackToMainScene()
		{
			// The launch mode is set before loading, so the main scene finds Menu mode already set
			// when it loads.
			SingletonMonoBehaviour<Models.Main.Top>.instance.launchMode = Models.Main.Top.LaunchMode.Menu;
			PavilionLoader.Load(ProjectName.Main);
			return true;
		}
	}
}
