/*
 * The play button toggles playback of the voice recorded for the current selection. It swaps its
 * own image between play, stop and off states. While playback runs, a WaitPlaying sequence watches
 * for it to end, then restores the icon and closes the info window.
 */
using System.Collections;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Libraries;
using ZennoVik.Utilities.AssetBundle;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion05.VoiceRecord
{
	public class ButtonPlay : Image, IAssemblySprite
	{
		private bool isBtnActive = true;
	
		//---------------- Prepare ---------------
	
		public ButtonPlay ()
		{
		}
	
		public override void Prepare ()
		{
			base.Prepare ();
		
			onPrepareDelegateList.Add (delegate () {
				return true;
			});
		}
	
		//---------------- Perform ---------------
	
		public override IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());
			AddEventHandler (EventTriggerType.PointerDown, OnPointerDown);
		}
	
		private void OnPointerDown (PointerEventData eventData)
		{
			if (isBtnActive == false) {
				return;
			}
		
			// Presses are ignored during recording. Otherwise a press stops playback if audio is
			// playing, or starts it if not.
			if (Root.instance.isRecording == false) {
				if (Root.instance.isPlayingAudio) {
					ResourceLoader.instance.PlaySE ("Pavilion05/Common/SE_button_stop", true, 0, -1);
					
					imageName = "btn_2_play_on";
					
					Root.instance.StopPlaying ();
				
				} else {
					ResourceLoader.instance.PlaySE ("Pavilion05/Common/SE_button_on", true, 0, -1);
				
					Container.instance.ShowInfo (InfoWindow.Type.Play);
				
					Container.instance.Play ();
					
					imageName = "btn_2_play_stop";
					
					// Any earlier watcher is stopped first, so only one sequence restores the icon
					// and closes the window.
					if (sequence.Exists ("WaitPlaying")) {
						sequence.Load ("WaitPlaying").StopImmediately ();
					}
				
					// Waits 0.2 s, then polls until audio is no longer playing, then resets the
					// image and closes the info window.
					sequence.InitOrLoad ("WaitPlaying")
						.Wait (0.2f)
						.WaitForResult (delegate() {
							return Root.instance.isPlayingAudio == false;
						})
						.Add (delegate() {
				
							imageName = "btn_2_play_on";
							
							Container.instance.CloseInfoWindow ();
						})
						.Run ();
				}
			}
		}
	
		public void Activate ()
		{
			isBtnActive = true;

			imageName = "btn_2_play_on";
		}
	
		public void Deactivate ()
		{
			isBtnActive = false;
			
			imageName = "btn_2_play_off";
		}
	}
}
