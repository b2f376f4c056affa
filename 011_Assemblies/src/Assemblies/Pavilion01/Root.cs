/*
 * Acts as this pavilion's scene root. It stores itself in a static instance during Awake and polls
 * the key event manager every frame. Once the base Perform finishes, it sends a play count and
 * shows the title container. It also builds the localized back-to-title confirmation dialog, and
 * it sets the launch mode to Menu before loading the menu project.
 */
using UnityEngine;
using System.Collections;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion01
{
	public class Root : TransitionRoot<Assemblies.Common.Transition.Container>
	{
		/// <summary>
		/// Assigned only in Awake, so instance stays null until Awake has run.
		/// </summary>
		private static Root _instance = null;
		public static Root instance
		{
			get
			{
				return _instance;
			}
		}

		public void Update () {
			
			// Unity calls Update every frame, so pending key events are dispatched once per frame.
			keyEventManager.InvokeKeyEvent ();
		}

		public override void Awake ()
		{
			base.Awake ();

			_instance = this;
		}

		public override void Prepare ()
		{
			base.Prepare ();
		}

		public override IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());

            Utility.API.SendCountPlay(513);

			// The title is shown only after the base Perform coroutine and the play count call
			// have completed.
			ShowContainer<Title.Container> ();
		}

		/// <summary>
		/// ポーズ/タイトルに戻る.
		/// </summary>
		public bool confirmBackToTitle<T> () where T : ZennoVik.Assemblies.Core.Container
		{
			FlurryManager.logEvent("View:Pavilion01:Pause");

			// All dialog texts come from I18N keys under Dialog.BackToTitle.
			var message = I18N.GetString ("Dialog.BackToTitle.Message");
			var title = I18N.GetString ("Dialog.BackToTitle.Title");
			var buttonPositive = I18N.GetString ("Dialog.BackToTitle.ButtonPositive");
			var buttonNegative = I18N.GetString ("Dialog.BackToTitle.ButtonNegative");
			// Positive logs an event and passes Title.Container and T to ToggleContainer. Negative
			// logs an event and hides only the dialog container. Both handlers return true.
			ZennoVik.UI.Dialog.Container.OnSingleTapButtonDelegate funcPositive = () => {
				FlurryManager.logEvent("Action:Tap:Pavilion01:Pause:Positive");
				ToggleContainer<Title.Container, T> ();
				return true;
			};
			ZennoVik.UI.Dialog.Container.OnSingleTapButtonDelegate funcNegative = () => {
				FlurryManager.logEvent("Action:Tap:Pavilion01:Pause:Negative");
				HideContainer<ZennoVik.UI.Dialog.Container> ();
				return true;
			};
			Color backgroundColor = Color.black;
			ZennoVik.Utilities.UI.ShowDialog (message, title, buttonPositive, buttonNegative, funcPositive, funcNegative, backgroundColor: backgroundColor);
            // Returns true as soon as the dialog is shown, before either button is tapped.
            return true;
		}

		/// <summary>
		/// モード選択メニューへ戻る.
		/// </summary>
		public bool PerformBackToMainScene ()
		{
			// The launch mode is written before the Load call for the menu project.
			Models.Main.Top.instance.launchMode = Models.Main.Top.LaunchMode.Menu;
			JalsaTia.Legacy.Common.PavilionLoader.Load (JalsaTia.Common.Projects.Application.Enumerates.ProjectName.Menu);
			return true;
		}

	}
}
