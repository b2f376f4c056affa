/*
 * Jam tool that the player drags in both directions to spread jam on the sponge. While it is
 * dragged, it keeps a looping spread sound going. Every 50 drag events it advances a jam step and
 * reports it to the Container. Once three steps are done, the next drag destroys it.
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
using ZennoVik.Behaviours;


namespace Assemblies.Pavilion01.ApplePie02
{
	public class IcnJam : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{

		public IcnJam (){}

		public override void Prepare(){
			base.Prepare ();
			onPrepareDelegateList.Add (delegate {
				return true;
			});
				
		}

		private int state = 0;

		public override IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform ());
			ResourceLoader.instance.PlayVoice("Pavilion01/Processing/VO_spread_jam");
			var draggable = Draggable.AddComponentTo (this, Draggable.DragType.Both);
			draggable.movableAmount = new Draggable.MovableAmount (300, 100, 300, 300);
			AddEventHandler (EventTriggerType.Drag, OnDrag);
		}

		private int count = 0;
		private void OnDrag (PointerEventData eventData){
			if (state == 3) {
				Destroy (gameObject);
				return;
			}
			// Starts the sound only when none is playing, so repeated drag events do not restart
			// it.
			if (!ResourceLoader.instance.IsPlayingSE()) {
				ResourceLoader.instance.PlaySE ("Pavilion01/Processing/SE_spread", true, 0f, -1f);
			}
			count++;
			if (count == 50) {
				count = 0;
				state++;
				Container.instance.PutJam(state);
			}
		}
	}

}
