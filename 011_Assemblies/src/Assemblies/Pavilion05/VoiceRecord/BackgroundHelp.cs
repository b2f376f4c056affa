/*
 * A full-screen help overlay. When prepared it takes twice the container's size, and Perform adds
 * the three help panels under it. A press anywhere on it destroys its game object.
 */
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion05.VoiceRecord
{
	public class BackgroundHelp : Image, IAssemblyRawImage
	{
		//---------------- Prepare ---------------
	
		public BackgroundHelp ()
		{
		}
	
		public override void Prepare ()
		{
			base.Prepare ();
		
			onPrepareDelegateList.Add (delegate () {
				size = Container.instance.size * 2;
				imageSize = Container.instance.size * 2;
			
				return true;
			});
		}
	
		//---------------- Perform ---------------
	
		public override IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());
			Instantiate<InfoHelpDelete> ();
			Instantiate<InfoHelpPlay> ();
			Instantiate<InfoHelpRec> ();
		
			// Resets the flag that Container.ShowHelp set before creating this overlay, so info
			// windows can open again while help is still on screen.
			Container.instance.isShowingContents = false;
		
			AddEventHandler (EventTriggerType.PointerDown, OnPointerDown);
		}
	
		private void OnPointerDown (PointerEventData eventData)
		{
			Destroy (gameObject);
		}
	}
}
