/*
 * The delete button. While active, a press plays a sound and a voice line and asks the container
 * for the delete info window. Activate and Deactivate toggle the active flag and tint the button
 * white or gray.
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
	public class ButtonDelete : Image, IAssemblySprite
	{
		private bool isBtnActive = true;
	
		//---------------- Prepare ---------------
	
		public ButtonDelete ()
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
			// A deactivated button still receives presses but does nothing with them.
			if (isBtnActive == false) {
				return;
			}
		
			ResourceLoader.instance.PlaySE ("Pavilion05/Common/SE_button_on", true, 0, -1);
			ResourceLoader.instance.PlayVoice ("Pavilion05/VoiceRecord/VO_vendingmachine_delete", true, 0, -1);
		
			// ShowInfo returns without effect if another window or help overlay is already
			// showing.
			Container.instance.ShowInfo (InfoWindow.Type.Delete);
		}
	
		public void Activate ()
		{
			isBtnActive = true;
			color = Color.white;
		}
	
		public void Deactivate ()
		{
			isBtnActive = false;
			color = Color.gray;
		}
	}
}
