using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Data;
using ZennoVik.Libraries;
using ZennoVik.UI.Dialog;
using static ZennoVik.Utilities.Sequence;

namespace Assemblies.Pavilion02
{
	/// <summary>
	/// Scene root; the static instance is set in Awake and used by children, for example to read
	/// screenDimension.
	/// </summary>
	public class Root : TransitionRoot<Common.Transition.Container>
	{
		public const string COMMON_RESOURCE_PREFIX = "Pavilion02/Common/";

		private static Root _instance = null;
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
			// Assigned after base.Awake, so instance is null until this runs.
			_instance = this;
			FlurryManager.logEvent("Launch:Pavilion:02"); //# >> user opens the app
		}

		public override void Prepare()
		{
			base.Prepare();
		}

		public override IEnumerator Perform()
		{
			// Base Perform must finish before the play count is sent and the title is shown.
			yield return StartCoroutine(base.Perform());
			Utility.API.SendCountPlay(514);
			ShowContainer<Pavilion02.Title.Container>();
		}

		#region Back to title
		/// <summary>
		/// Always returns true; the choice is handled by the dialog callbacks. T is the container
		/// that is replaced by the title on a positive answer.
		/// </summary>
		public bool ConfirmBackToTitle<T>() where T : ZennoVik.Assemblies.Core.Container
		{
			FlurryManager.logEvent("View:Pavilion02:Pause"); //# >> user calls pause menu
			// user close by
			// 	- Action:Tap:Pavilion02:Pause:Negative
			// user jumps to title by
			// 	- Action:Tap:Pavilion02:Pause:Positive

			var message = ZennoVik.Libraries.I18N.GetString("Dialog.BackToTitle.Message", string.Empty, false, false);
			var title = ZennoVik.Libraries.I18N.GetString("Dialog.BackToTitle.Title", string.Empty, false, false);
			var titlePositive = ZennoVik.Libraries.I18N.GetString("Dialog.BackToTitle.ButtonPositive", string.Empty, false, false);
			var titleNegative = ZennoVik.Libraries.I18N.GetString("Dialog.BackToTitle.ButtonNegative", string.Empty, false, false);

			ZennoVik.UI.Dialog.Container.OnSingleTapButtonDelegate onTouchButton0 = () => {
				FlurryManager.logEvent("Action:Tap:Pavilion02:Pause:Positive"); //# >> user jumps to title
				ToggleContainer<Assemblies.Pavilion02.Title.Container, T>();
				return true;
			};
			ZennoVik.UI.Dialog.Container.OnSingleTapButtonDelegate onTouchButton1 = () => {
				FlurryManager.logEvent("Action:Tap:Pavilion02:Pause:Negative"); //# >> user close the menu
				HideContainer<ZennoVik.UI.Dialog.Container>();
				return true;
			};
			// The dialog tints the background black at 0.75 opacity.
			UnityEngine.Color? tintColor = Color.black;

			ZennoVik.Utilities.UI.ShowDialog(message, title, titlePositive, titleNegative, onTouchButton0, onTouchButton1, null, tintColor, 0.75f);
			return true;
		}

		public bool PerformBackToMainScene()
		{
			//メインシーンへ戻る
			ZennoVik.Libraries.SingletonMonoBehaviour<Models.Main.Top>.instance.launchMode = Models.Main.Top.LaunchMode.Menu;
			JalsaTia.Legacy.Common.PavilionLoader.Load(JalsaTia.Common.Projects.Application.Enumerates.ProjectName.Main);
			return true;
		}
		#endregion
	}
}
