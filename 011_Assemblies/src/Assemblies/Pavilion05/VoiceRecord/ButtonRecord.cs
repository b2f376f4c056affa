/*
 * The record button. After the container confirms microphone permission, a press either stops the
 * current recording or, when nothing is playing, starts a new one. Starting plays a sound, waits
 * for it to finish, opens the Rec info window and begins recording. A WaitRecording sequence then
 * waits for recording to end, restores the icon and closes the window.
 */
using System.Collections;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities.AssetBundle;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;
using UnityEngine.EventSystems;
using Firebase.Analytics;

namespace Assemblies.Pavilion05.VoiceRecord
{
	public class ButtonRecord : Image, IAssemblySprite
	{
		private bool isAlreadyExistRecordedFile;
		private bool isBtnActive = true;
	
		//---------------- Prepare ---------------
	
		public ButtonRecord ()
		{
		}
	
		public override void Prepare ()
		{
			base.Prepare ();
		
			onPrepareDelegateList.Add (delegate () {
				// Checked for the selection current at prepare time and stored in a field.
				isAlreadyExistRecordedFile = Root.instance.IsExistRecordedVoice (Container.instance.nowSelectionIndex);
			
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
		
			// The callback receives false when permission is missing, and nothing happens in that
			// case. The container has already put up the microphone tutorial.
			Container.instance.CheckMicrophoneSettings ((bool usable) => {
                if (usable){
					// Stop takes priority. A new recording starts only when neither recording nor
					// playback is running; otherwise the press does nothing.
					if (Root.instance.isRecording) {
						ResourceLoader.instance.PlaySE ("Pavilion05/Common/SE_button_stop", true, 0, -1);
	
						Container.instance.StopRecord ();

						imageName = "btn_1_rec_on";
						
						Container.instance.CloseInfoWindow ();

					} else if (Root.instance.isPlayingAudio == false) {
				
						// Presses stay disabled during the sound and delay and are enabled again
						// only once recording has started, so repeated taps cannot queue several
						// recordings.
						eventReceivable = false;

						//analytics
						GoogleAnalyticsManager.instance.LogEvent (GoogleAnalyticsManager.EventAction.Tap, "Pavilion:05:Record:DoRecording", Container.instance.nowSelectionIndex + 1);
						FirebaseAnalytics.LogEvent("tap", new Parameter("pavilion", "pelveza"), new Parameter("screen", "voicerecord"), new Parameter("item", "record"));
						Container.instance.StopVoice ();

						sequence.InitOrLoad ("Delay")
							.PlaySE ("Pavilion05/Common/SE_button_on")
							.Wait (0.2f)
							.WaitForFinishPlaySE ()
							.Add (delegate() {
							Container.instance.ShowInfo (InfoWindow.Type.Rec);
					
							Container.instance.DoRecord ();
					
							imageName = "btn_1_rec_stop";
					
							eventReceivable = true;

							// This watcher covers recordings that end without this button, and the
							// stop branch above also resets the icon itself.
							sequence.InitOrLoad ("WaitRecording")
							.WaitForResult (delegate() {
								return Root.instance.isRecording == false;
							})
							.Add (delegate() {
								imageName = "btn_1_rec_on";
						
								Container.instance.CloseInfoWindow ();
							})
							.Run ();
					
						})
							.Run ();
					}
	
				}
			});
		}
	
		public void Activate ()
		{
			isBtnActive = true;
			imageName = "btn_1_rec_on";
		}
	
		public void Deactivate ()
		{
			isBtnActive = false;
			imageName = "btn_1_rec_off";
		}
	}
}
