/*
 * Rolling stick that the player drags to spread the dough, held to a vertical range by a Draggable
 * component. Every 50 drag events it counts one step, plays a sound and asks the scene Container
 * to enlarge the dough. After the fifth step it asks the Container to prepare cutting and ignores
 * further drags.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Tweens;
using UnityEngine;
using Assemblies.Pavilion01.Common;
using UnityEngine.EventSystems;


namespace Assemblies.Pavilion01.ApplePie01
{

	public class Stick : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{

		public Stick (){
		}

		public override void Prepare(){
			base.Prepare ();


			onPrepareDelegateList.Add (delegate {
				return true;
			});
				
		}

		public override IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform ());
			ResourceLoader.instance.PlayVoice("Pavilion01/applepie/VO_guide_dough_roll_up");
			var draggable = ZennoVik.Behaviours.Draggable.AddComponentTo(this,ZennoVik.Behaviours.Draggable.DragType.Vertical);
			draggable.movableAmount = new ZennoVik.Behaviours.Draggable.MovableAmount (0, 100, 0, 300);
			AddEventHandler(EventTriggerType.Drag, OnDrag);

		}

		private int state = 0;

		private int count = 0;
		private void OnDrag(PointerEventData eventData){
			if (state == 5) {
				return;
			}
			count++;
			if (count == 50) {
				ResourceLoader.instance.PlaySE ("Pavilion01/Prepare/SE_stir_pallet_proceed", true, 0f, -1f);
				count = 0;
				state++;
				// Scale grows by 0.1 per step, so step 1 gives 1.1 and step 5 gives 1.5.
				Container.instance.DoExpand (Vector2.one * (1 + (state / 10f)));
				if (state == 5) {
					Container.instance.PrepareCutting ();
				}
			}
		}
	}

}
