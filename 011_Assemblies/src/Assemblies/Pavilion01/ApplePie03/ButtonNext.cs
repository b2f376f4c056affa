/*
 * Next button for the third apple pie scene. After its base entry it listens for a press, which
 * ends the scene through the Container.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Extensions;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Tweens;
using UnityEngine;
using UnityEngine.EventSystems;
using Assemblies.Pavilion01.Common;
using Image = ZennoVik.Assemblies.Core.Image;


namespace Assemblies.Pavilion01.ApplePie03
{
	public class ButtonNext : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{

		public ButtonNext (){}

		public override void Prepare(){
			base.Prepare ();

			onPrepareDelegateList.Add (delegate {
				return true;
			});
				
		}

		public override IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform ());
			AddEventHandler (EventTriggerType.PointerDown, OnPointerDown);
		}

		private void OnPointerDown(PointerEventData eventData){
			// Clears eventReceivable before calling End, so the button does not take further
			// presses once the scene is ending.
			eventReceivable = false;
			Container.instance.End ();
		}
	}

}
