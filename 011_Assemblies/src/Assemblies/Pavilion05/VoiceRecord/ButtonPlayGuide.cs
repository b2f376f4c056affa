/*
 * The guide button. A press plays a sound and asks the container to show the tutorial again.
 */
using System.Collections;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Libraries;
using ZennoVik.Utilities.AssetBundle;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion05.VoiceRecord
{
	public class ButtonPlayGuide : Image, IAssemblySprite
	{
		//---------------- Prepare ---------------
	
		public ButtonPlayGuide ()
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
			ResourceLoader.instance.PlaySE ("Pavilion05/Common/SE_button_on", true, 0, -1);
			
			// ShowTutorial creates a new TutorialParent on every call, so repeated presses add one
			// each time.
			Container.instance.ShowTutorial ();
		}
	}
}
