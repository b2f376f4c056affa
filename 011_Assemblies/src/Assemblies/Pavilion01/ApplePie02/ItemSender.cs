/*
 * Draggable piece on the decoration panel. It is visible only while being dragged. The start of a
 * drag sets the Container's nowDragging flag, which ItemTarget reads on pointer up to decide
 * whether a piece was dropped.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Extensions;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Tweens;
using UnityEngine;
using Assemblies.Pavilion01.Common;
using UnityEngine.EventSystems;


namespace Assemblies.Pavilion01.ApplePie02
{
	public class ItemSender : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{

		public ItemSender (){}

		public override void Prepare(){
			base.Prepare ();

			onPrepareDelegateList.Add (delegate {
				return true;
			});
				
		}

		public override IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform ());
			ZennoVik.Behaviours.Draggable.AddComponentTo(this, ZennoVik.Behaviours.Draggable.DragType.Both,true);
			AddEventHandler (EventTriggerType.BeginDrag, OnBeginDrag);
			AddEventHandler (EventTriggerType.EndDrag, OnEndDrag);
			AddEventHandler (EventTriggerType.PointerDown, delegate (PointerEventData eventData) {
			});
			AddEventHandler (EventTriggerType.PointerUp, delegate (PointerEventData eventData) {
			});
		}

		private void OnBeginDrag(PointerEventData eventData){
			// OnEndDrag hides the piece again but leaves nowDragging set, so the target can
			// consume it.
			alpha = 1.0f;
			Container.instance.nowDragging = true;
		}

		private void OnEndDrag(PointerEventData eventData){
			alpha = 0f;
		}


	}

}
