/*
 * Runs the title screen. Prepare queues the sprite sheet and audio and hooks Escape to DoBack, and
 * Perform starts the music, creates every title sprite and plays the title voice. Awake publishes
 * the instance through a static property, which the buttons call into. Choosing map or record
 * stops the backgrounds, spins the other button away and swaps containers after a fixed wait. The
 * stamina help methods create and remove the help panel and re-enable its button.
 */
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.UI.ChildLock;
using ZennoVik.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

namespace Assemblies.Pavilion05.Title
{
	public class Container : global::ZennoVik.Assemblies.Core.Container
	{
		private Background background;

		private ButtonOperation buttonOperation;

		private ButtonRecord buttonRecord;

		private BackgroundMoving backgroundMoving;

		private ButtonStaminaHelp buttonStaminaHelp;

		private StaminaHelpParent staminaHelp;

		/// <summary>
		/// Returns whichever Container last ran Awake; it is null before that, and nothing here
		/// clears it.
		/// </summary>
		public static Container instance
		{
		    get { return _instance; }
		}
		
		public Container()
		{
		}

		public override void Awake()
		{
			_instance = this;
		}

		public override void Prepare()
		{
			AddPrepareSpriteSheet("Pavilion05/Title/Parts01");
			AddPrepareAudioItem("Pavilion05/Title/VO_title");
			AddPrepareAudioItem("Pavilion05/Common/SE_btn_select");
			AddPrepareAudioItem("Pavilion05/Common/SE_button_back");
			// The resources are queued before base.Prepare, and the Escape handler is registered
			// through a prepare delegate afterwards.
			base.Prepare();
			onPrepareDelegateList.Add(() => {
				Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, DoBack);
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			ResourceLoader.instance.PlayBGM("Pavilion05/Common/BGM_PelveZa_mainbgm", false, 0f, -1f);
			Instantiate<Logo>();
			// References are kept only for the sprites that the toggle and help methods call
			// later; Logo, ButtonBack and TitleCloseMessage are created and not kept.
			background = Instantiate<Background>();
			buttonOperation = Instantiate<ButtonOperation>();
			buttonRecord = Instantiate<ButtonRecord>();
			backgroundMoving = Instantiate<BackgroundMoving>();
			Instantiate<ButtonBack>();
			buttonStaminaHelp = Instantiate<ButtonStaminaHelp>();
			Instantiate<TitleCloseMessage>();
			// The reset button exists only in debug builds.
			if(Debug.isDebugBuild)
			Instantiate<DEBUG_ButtonReset>();
			ResourceLoader.instance.PlayVoice("Pavilion05/Title/VO_title", true, 0f, -1f);
		}

		public void ToggleRecordContainer()
		{
			background.Stop();
			buttonOperation.NotSelected();
			// Passes true to backgroundMoving.Stop, where the map path passes false.
			backgroundMoving.Stop(true);
			ToggleNextContainer<VoiceRecord.Container>();
		}

		public void ToggleMapContainer()
		{
			// Both world and local positions of the 2D camera are zeroed before the map container
			// is chosen.
			global::ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.position = Vector3.zero;
			global::ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.localPosition = Vector3.zero;
			Firebase.Analytics.FirebaseAnalytics.LogEvent("tap",
			 new Firebase.Analytics.Parameter("pavilion",  "pelveza"),
			 new Firebase.Analytics.Parameter("screen", "title"),
			 new Firebase.Analytics.Parameter("item", "map"));

			background.Stop();
			buttonRecord.NotSelected();
			backgroundMoving.Stop(false);
			ToggleNextContainer<Map.Container>();
		}

		private void ToggleNextContainer<T1>() where T1 : global::ZennoVik.Assemblies.Core.Container
		{
			// The 2.05 s wait is longer than the 1.5 s NotSelected rotation, so the spin finishes
			// before ToggleContainer swaps this container for T1.
			sequence.InitOrLoad("Toggle", false, -1).Wait(2.05f).Add(() => {
				Root.instance.ToggleContainer<T1, Container>();
			}).Run();
		}

		public bool DoBack()
		{
			return Root.instance.PerformBackToMainScene();
		}

		public void ShowStaminaHelp()
		{
			// Each call creates a new panel and overwrites staminaHelp; ButtonStaminaHelp disables
			// itself on press, so normally only one panel exists at a time.
			staminaHelp = Instantiate<StaminaHelpParent>();
		}

		public void HideStaminaHelp()
		{
			// Requires ShowStaminaHelp to have run first, since staminaHelp is only assigned
			// there; the help button is re-enabled before the panel starts sliding away.
			buttonStaminaHelp.eventReceivable = true;
			staminaHelp.Hide();
		}
		
		private static Container _instance = null;
	}
}
