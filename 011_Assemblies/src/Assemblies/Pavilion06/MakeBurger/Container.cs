/*
 * Runs the burger-making scene as a singleton container. Prepare loads the shared sheet plus the
 * Special or Evdevia sheet, chosen from the model's current selection, and protects that sheet
 * from removal. It also maps Escape to the back-to-title confirmation. Perform clears the model
 * and shows the menu after one second. Picking a burger leads through ProcessMakeStart to the
 * cooking area, and AllComplete switches to the result container. OnDestroy lifts the protection
 * on both sheets.
 */
using System.Collections;
using UnityEngine;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;

namespace Assemblies.Pavilion06.MakeBurger
{
	public class Container : ZennoVik.Assemblies.Core.Container
    {
		// singletonの定義
		private static Container _instance = null;
		/// <summary>
		/// This instance is set in Awake, so it is null before the container has woken.
		/// </summary>
		public static Container instance{ get{ return _instance; } }

		//-----------------

		MenuArea menuArea;			// メニュー画面
		MakeArea makeArea;			// 調理エリア
		/// <summary>
		/// Exists only in debug builds and is removed when cooking starts.
		/// </summary>
		DEBUG_ButtonReset debugButtonReset;

		//-----------------

		public Container()
		{
		}

		//-----------------

		public override void Awake()
		{
			_instance = this;
		}

		public override void Prepare()
		{
			AddPrepareSpriteSheet("Pavilion06/MakeBurger/Parts01");
			// Prepare reads the selection before Perform clears the model, so the sheet choice
			// depends on the value the model holds at that moment.
			if( Models.Pavilion06.MakeBurger.instance.selected == Models.Pavilion06.MakeBurger.Burger.Special )
			{
				// Protection is set before the sheet is queued, and both protections are released
				// in OnDestroy.
				ResourceLoader.instance.SetSpriteSheetRemoveProtectionByName("Pavilion06/MakeBurger/Special", true);
				AddPrepareSpriteSheet("Pavilion06/MakeBurger/Special");
			}
			else
			{
				ResourceLoader.instance.SetSpriteSheetRemoveProtectionByName("Pavilion06/MakeBurger/Evdevia", true);
				AddPrepareSpriteSheet("Pavilion06/MakeBurger/Evdevia");
			}
			// The base preparation runs only after both sprite sheets are queued.
			base.Prepare();
			onPrepareDelegateList.Add(delegate () {
				// Registration happens as a prepare step, with this container as the owner of the
				// Escape key-up handler.
				Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			// Google Analytics
			GoogleAnalyticsManager.instance.LogEvent(GoogleAnalyticsManager.EventAction.View, "Pavilion:06:MakeBurger", 0);

			// Clearing happens after the base Perform, so each visit starts with a fresh model.
			Models.Pavilion06.MakeBurger.instance.Clear();
			if( Debug.isDebugBuild )
			{
				debugButtonReset = Instantiate<DEBUG_ButtonReset>();
			}

			Instantiate<ButtonHome>();

			// The menu appears one second after Perform reaches this point.
			sequence.InitOrLoad("Selected").Wait(1F)
			.Add(() => {
				menuArea = Instantiate<MenuArea>();
			})
			.Run();
		}

		// TOP
		public void SelectBurger(Models.Pavilion06.MakeBurger.Burger burger)
		{
			// The choice and the next process step are stored in the model before the menu is told
			// about it.
			Models.Pavilion06.MakeBurger.instance.selected = burger;
			Models.Pavilion06.MakeBurger.instance.nowProcess = Models.Pavilion06.MakeBurger.Process.SelectItems;

			menuArea.Selected();

			// Cooking starts only after the voice has played for at least one second and finished.
			sequence.InitOrLoad("Selected").PlayVoice("Pavilion06/MakeBurger/VO_mc_hamburger_done").Wait(1.0F).WaitForFinishPlayVoice()
			.Add(() => {
				ProcessMakeStart();
			})
			.Run();
		}

		// MenuArea
		private void ProcessMakeStart()
		{
			// The debug reset button is only present in debug builds, so it is removed only if it
			// was created.
			if( debugButtonReset != null ){ Destroy(debugButtonReset.gameObject); }

			// The special burger only plays its start voice here; every other choice waits for the
			// cooking area's tutorial, plays the start voice and then calls GameStart.
			switch( Models.Pavilion06.MakeBurger.instance.selected )
			{
				case Models.Pavilion06.MakeBurger.Burger.Special:
					ResourceLoader.instance.PlayVoice("Pavilion06/MakeBurger/VO_mc_hamburger_cook_special_start");
					break;
				default:
					sequence.InitOrLoad("MakeStart")
					.WaitForResult(() => {
						// The wait is set up before makeArea is created below, so the null check
						// covers the first polls.
						return makeArea != null && makeArea.isFinishTutorial;
					})
					.PlayVoice("Pavilion06/MakeBurger/VO_mc_hamburger_cook_start").Wait(1.0F).WaitForFinishPlayVoice()
					.Add(() => {
						makeArea.GameStart();
					})
					.Run();
					break;
			}

			// The menu is destroyed before the cooking area is created, so only one of the two
			// areas exists at a time.
			Destroy(menuArea.gameObject);
			makeArea = Instantiate<MakeArea>();
		}

		// MakeArea
		public void AllComplete()
		{
			// Switches from this container to the result container.
			Root.instance.ToggleContainer<Assemblies.Pavilion06.MakeResult.Container, Container>();
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
			// Both protections are released whatever the selection was, matching either branch
			// taken in Prepare.
			ResourceLoader.instance.SetSpriteSheetRemoveProtectionByName("Pavilion06/MakeBurger/Special", false);
			ResourceLoader.instance.SetSpriteSheetRemoveProtectionByName("Pavilion06/MakeBurger/Evdevia", false);
		}
	}
}
