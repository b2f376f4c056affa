/*
 * The back button. A press plays a sound and asks the container to go back one step, then stores
 * the result in eventReceivable.
 */
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities.AssetBundle;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion05.VoiceRecord
{
	public class ButtonBack : Image, IAssemblySprite
	{
		//---------------- Prepare ---------------
		
		public ButtonBack ()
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
		
		void OnPointerDown (PointerEventData eventData)
		{
			ResourceLoader.instance.PlaySE ("Pavilion05/Common/SE_button_back", true, 0, -1);
			// DoBack returns true while a detail panel is open. It returns false when it switches
			// to the title container or a switch is already under way, so eventReceivable turns
			// false from then on.
			eventReceivable = Container.instance.DoBack();
		}
	}
}
