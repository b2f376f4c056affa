/*
 * Runs the title screen's start button. Show fades it in and only then turns on tap handling. Pump
 * pulses its scale. The first tap turns input off, stops the pulse, logs the tap to both analytics
 * services, plays the button sound with an elastic bounce, and then switches from the Title
 * container to the Leading container.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using Assemblies.Pavilion03.Common;
using static ZennoVik.Assemblies.Base;

namespace Assemblies.Pavilion03.Title
{
	public class ButtonStart : Image,IAssemblySprite
	{
		public ButtonStart()
		{
		}

		#region implemented abstract members of Assembly

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(()=>{
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			AddEventHandler(EventTriggerType.PointerDown,OnPointerDown);
		}
		#endregion

		public void Show()
		{
			sequence
				.Init("ShowStartButton",false,-1)
				.FadeInWithWait(this,0.5f,EaseType.easeOutSine)
				.Add(()=>{
					// The flag turns on only after FadeInWithWait has finished, so taps during the
					// fade-in are ignored.
					eventReceivable = true;
				})
				.Run();
		}

		public void Pump()
		{
			sequence
				.InitOrLoad("PumpStartButton",true,-1)
				.Wait(1.5f)
				.Add(()=>{
					// Grows to 110% over 0.5 s. The following 0.5 s wait lets that finish before
					// it shrinks back to 100% over 0.25 s.
					ScaleTo(Vector3.one * 1.1f,0.5f,EaseType.easeInOutSine);
				})
				.Wait(0.5f)
				.Add(()=>{
					ScaleTo(Vector3.one,0.25f,EaseType.easeInOutSine);
				})
				.Run();
		}

		void OnPointerDown(PointerEventData eventData)
		{
			// Cleared first so that further taps during the transition cannot start a second one.
			eventReceivable = false;
			FlurryManager.logEvent("Action:Tap:Pavilion03:Top:Start");
            Firebase.Analytics.FirebaseAnalytics.LogEvent("tap", new Firebase.Analytics.Parameter("pavilion","fuelstation"), new Firebase.Analytics.Parameter("screen","title"), new Firebase.Analytics.Parameter("item","start"));
			// The pulse is looked up by name and stopped so that its scale tweens cannot fight the
			// press bounce below.
			if(sequence.Exists("PumpStartButton")){
				sequence.Load("PumpStartButton",false,-1)
					.StopImmediately();
			}
			sequence
				.InitOrLoad("ShowLeadingScreen",false,-1)
				.PlaySE("Pavilion03/Common/SE_button")
				.Add(()=>{
					// Snaps to 80%, then springs back to full size over 1 s. The sequence waits
					// for the bounce plus 0.5 s before switching screens.
					scale = new Vector3(0.8f,0.8f,0.8f);
				})
				.ScaleToWithWait(this,new Vector3(1f,1f,1f),1f,EaseType.easeOutElastic)
				.Wait(0.5f)
				.Add(()=>{
					Root.instance.ToggleContainer<Assemblies.Pavilion03.Leading.Container,Assemblies.Pavilion03.Title.Container>();
				})
				.Run();
		}
	}
}
