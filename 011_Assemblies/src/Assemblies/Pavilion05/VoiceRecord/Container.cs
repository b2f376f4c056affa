/*
 * The controller of the voice record screen, reachable through a static instance. It loads the
 * sprite sheets, prepares recorded voices and lays out one VendingMachineMini per stored position.
 * Setting nowSelectionIndex hides the machines and opens a DetailPanel, and setting it to -1
 * restores them. Buttons call its helpers, which forward to Root using the current index. The
 * isShowingContents flag keeps help and info windows from stacking. Microphone permission is
 * checked once at start and again before each recording.
 */
using System.Collections;
using System.Collections.Generic;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities.AssetBundle;
using UnityEngine;

namespace Assemblies.Pavilion05.VoiceRecord
{
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		/// <summary>
		/// Filled in Perform in list order, so each element's index matches its position in the
		/// list.
		/// </summary>
		private List<VendingMachineMini> vendingMachineList = new List<VendingMachineMini> ();
		
		/// <summary>
		/// -1 means nothing is selected. Play, record, stop and delete all pass this value to Root
		/// unchecked.
		/// </summary>
		private int _nowSelectionIndex = -1;
		public bool nowSelecting;
		
		private DetailPanel detailPanel;
		/// <summary>
		/// True while help or an info window is open. ShowHelp and ShowInfo set it;
		/// BackgroundHelp.Perform clears it.
		/// </summary>
		public bool isShowingContents;
	
		private TutorialParent tutorial;
		private TutorialParent tutorialMicrophone;

		//マイク保護メソッド用変数
		public delegate void OnCheckedMicrophone (bool usable);
		/// <summary>
		/// Holds the callback for the single pending permission check. A second call before the
		/// check finishes replaces it, and whichever check finishes first invokes it.
		/// </summary>
		private OnCheckedMicrophone onCheckedMicrophone;

		//連打してタイトルに戻れなくなる対策
		private bool nowToggle = false;

		/// <summary>
		/// Any value other than -1 leaves nowSelecting true, so later assignments, including -1
		/// from DoBack, are ignored until something clears that public flag. For example, setting 2
		/// hides every machine and creates a panel; setting -1 shows them, clears the flag and
		/// destroys the panel.
		/// </summary>
		public int nowSelectionIndex {
			get {
				return _nowSelectionIndex;
			}
			set {
				if (nowSelecting)
					return;
				
				nowSelecting = true;
				
				_nowSelectionIndex = value;
				
				if (value == -1) {
					foreach(VendingMachineMini vmMini in vendingMachineList){
						vmMini.DoVisible ();
					}
					
					nowSelecting = false;
					
					if (detailPanel != null) {
						Destroy (detailPanel.gameObject);
					}
				} else {
					foreach(VendingMachineMini vmMini in vendingMachineList){
						vmMini.DoInvisible ();
					}
					
					detailPanel = Instantiate<DetailPanel> ();
				}
			}
		}
		
		static Container _instance = null;
		
		public static Container instance {
			get {
				return _instance;
			}
		}

		//---------------- Prepare ---------------
		
		public Container ()
		{
		}
		
		/// <summary>
		/// The static instance is set in Awake, so other elements can reach the container through
		/// it during Prepare and Perform.
		/// </summary>
		public override void Awake ()
		{
			_instance = this;
		}
		
		/// <summary>
		/// The sheets and raw image are registered before base.Prepare. The large image is
		/// protected from removal until DoBack lifts the protection on leaving.
		/// </summary>
		public override void Prepare ()
		{
			AddPrepareSpriteSheet ("Pavilion05/VoiceRecord/Parts01");
			AddPrepareSpriteSheet ("Pavilion05/VoiceRecord/Parts02");
			AddPrepareSpriteSheet ("Pavilion05/VoiceRecord/Parts03");
			AddPrepareRawImage ("Pavilion05/VoiceRecord/vender_l");
			
			ResourceLoader.instance.SetRawImageRemoveProtectionByName("Pavilion05/VoiceRecord/vender_l", true);
			
			base.Prepare ();
		
			// Escape is routed to the back-to-title confirmation, and loading of recorded voices
			// starts.
			onPrepareDelegateList.Add (delegate() {
				Root.instance.keyEventManager.RegisterKeyUpEventHandler (this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);
			
				Root.instance.PrepareRecordedVoice ();
				
				return true;
			});
			// Returns false until the recorded voices are ready.
			onPrepareDelegateList.Add (delegate() {
				return Root.instance.IsPreparedRecordedVoice ();
			});
		}
		
		//---------------- Perform ---------------

		public override IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());
			
			ResourceLoader.instance.PlayBGM ("Pavilion05/VoiceRecord/BGM_PelveZa_backyard", false, 0, -1);
			ResourceLoader.instance.PlayVoice ("Pavilion05/VoiceRecord/VO_vendingmachine_select", true, 0, -1);
			
			Instantiate<Background> ();
			Instantiate<ButtonBack> ();
			
			int index = 0;
			
			// Machines are numbered in the model's order; for example, the third position gets
			// index 2.
			foreach (Vector2 position in Models.Pavilion05.VoiceRecord.vendingMachineList) {
				VendingMachineMini vendingMachine = Instantiate<VendingMachineMini> ();
				vendingMachine.position = position;
				vendingMachine.index = index;
				
				vendingMachineList.Add (vendingMachine);
				
				index++;
			}
			
			//チュートリアル表示
			if (DAO.Prefs.GameDataPavilion05.IsFirstDispVoiceRecord ()) {
				ShowTutorial ();
			}

			//Android６対応
			CheckMicrophoneSettings (null);
		}
		
		
		/// <summary>
		/// android対応
		/// </summary>
		public void CheckMicrophoneSettings (OnCheckedMicrophone onCheckedMicrophone)
		{
			this.onCheckedMicrophone = onCheckedMicrophone;
			// Started by name, and the callback is read from the field when the coroutine
			// finishes.
			StartCoroutine ("CheckMicrophoneSettingsCoroutine");
		}

		
		private IEnumerator CheckMicrophoneSettingsCoroutine ()
		{
			//マイクの使用の許可要求
			//Android６対応
			//ダイアログ表示
			yield return Application.RequestUserAuthorization (UserAuthorization.Microphone);

			//マイクの使用の許可納否を確認
			if (!CheckMicrophonePermissionAndroid ()) {
				
				// When permission is missing, a microphone tutorial is shown on every check,
				// including the one Perform makes at start.
				tutorialMicrophone = Instantiate<TutorialParent> ();
				tutorialMicrophone.isMicrophoneTutorial = true;
				
				if (onCheckedMicrophone != null) {
					onCheckedMicrophone (false);
				}


			} else if (onCheckedMicrophone != null) {
				onCheckedMicrophone (true);
			}

			// Cleared once called, so a later check never calls this callback again.
			onCheckedMicrophone = null;
		}

		private bool CheckMicrophonePermissionAndroid ()
		{
			AndroidJavaClass androidJavaObject = new AndroidJavaClass("android.os.Build$VERSION");
			int currentAndroidVersion = androidJavaObject.GetStatic<int>("SDK_INT");

			// Below API level 23 permissions are granted at install time, so no runtime check is
			// needed.
			if (currentAndroidVersion < 23) {
				return true;
			}
			
			using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject context = unity.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					using (AndroidJavaClass compat = new AndroidJavaClass("android.support.v4.content.ContextCompat"))
					{
						int result = compat.CallStatic<int>("checkSelfPermission", context, "android.permission.RECORD_AUDIO");

						if (result == 0) {
							// PackageManager.PERMISSION_GRANTED
							return true;
						}
					}
				}
			}

			return false;
		}
		
		public void ShowTutorial ()
		{
			tutorial = Instantiate<TutorialParent> ();
		}
		
		/// <summary>
		/// The microphone tutorial takes priority. Only one tutorial is hidden per call.
		/// </summary>
		public void HideTutorial ()
		{
			if (tutorialMicrophone != null) {
				tutorialMicrophone.Hide ();
			} else if (tutorial != null) {
				tutorial.Hide ();
			}
		}
	
		/// <summary>
		/// With a panel open, Back closes its info window if one is shown, otherwise it clears the
		/// selection, and returns true. Without a panel, it switches to the title container once;
		/// nowToggle makes repeated calls return false without switching again.
		/// </summary>
		public bool DoBack ()
		{
			if (detailPanel != null) {
				if (detailPanel.GetComponentInChildren<InfoWindow> () != null) {
					detailPanel.GetComponentInChildren<InfoWindow> ().Close ();
				} else {
					nowSelectionIndex = -1;
				}
			
				return true;
			} else {
				if (nowToggle)
					return false;
				
				nowToggle = true;
				
				ResourceLoader.instance.SetRawImageRemoveProtectionByName("Pavilion05/VoiceRecord/vender_l", false);
				
				Root.instance.ToggleContainer<Assemblies.Pavilion05.Title.Container, Assemblies.Pavilion05.VoiceRecord.Container> ();

				return false;
			}
		}
	
		public void DoActivateAll ()
		{
			detailPanel.DoActivateAll ();
		}
	
		public void CloseInfoWindow ()
		{
			detailPanel.CloseInfoWindow ();
		}
	
		public void ShowHelp ()
		{
			// Also returns if an info window is already under the panel. detailPanel must exist,
			// or this line throws.
			if (isShowingContents || detailPanel.GetComponentInChildren<InfoWindow> () != null) {
				return;
			}
			
			isShowingContents = true;
			
			detailPanel.Instantiate<BackgroundHelp> (); 
		}
	
		public void ShowInfo (InfoWindow.Type type)
		{
			if (isShowingContents) {
				return;
			}
			
			isShowingContents = true;
			
			// The window and the button deactivation are made only when no info window exists yet.
			// isShowingContents is set in either case.
			if (detailPanel.GetComponentInChildren<InfoWindow> () == null) {
				detailPanel.Instantiate<InfoWindow> ().type = type;
				
				detailPanel.DoDeactivate (type);
			}
		}
		
		public void Play ()
		{
			Root.instance.PlayRecordedVoice (_nowSelectionIndex, false);
		}

		public void StopVoice ()
		{
			// The select voice line is stopped only when this slot has no recording yet.
			if (Root.instance.IsExistRecordedVoice (_nowSelectionIndex) == false) {
				ResourceLoader.instance.StopVoice ();
			}
		}

		public void StopRecord ()
		{
			Root.instance.StopRecord (_nowSelectionIndex);
		}

		public void DoRecord ()
		{
			Root.instance.DoRecord (_nowSelectionIndex);
		}
	
		public void DoDelete ()
		{
			Root.instance.DoDelete (_nowSelectionIndex);
		}
		
		public void OnApplicationPause (bool pauseStatus)
		{
			// Pausing the app always stops recording for the current slot, even if no slot is
			// selected.
			StopRecord ();
		}
	}
}
