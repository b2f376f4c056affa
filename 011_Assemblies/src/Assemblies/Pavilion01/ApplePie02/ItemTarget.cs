/*
 * One decoration spot on the pie, built from an ApplePie.DecoData entry. It shows a hint image at
 * the entry's position. When the pointer is released on it after an ItemSender drag, it switches
 * to the placed apple piece image, plays a sound and counts once toward the Container's decoration
 * total.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Extensions;
using ZennoVik.Libraries;
using Models.Pavilion01;
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using UnityEngine;
using UnityEngine.EventSystems;


namespace Assemblies.Pavilion01.ApplePie02
{
	public class ItemTarget : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		public ApplePie.DecoData data;

		private bool didPut = false;

		public ItemTarget (){}

		public override void Prepare(){
			base.Prepare ();

			onPrepareDelegateList.Add (delegate {
				// Entries with index 0 return false here and get no image or position. For index 3
				// the image name becomes deco_apple_piece03.
				if (data.index == 0) {
					return false;
				}
				imageName = "deco_apple_piece{0:D2}".Sprintf(data.index);
				position = data.position;

				return true;
			});
				
		}

		public override IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform ());
			AddEventHandler (EventTriggerType.PointerDown, OnPointerDown);
			AddEventHandler (EventTriggerType.PointerUp, OnPointerUp);
		}

		private void OnPointerDown(PointerEventData eventdata){
			// A press that starts on the target clears the flag, so a plain tap is not counted as
			// a drop.
			Container.instance.nowDragging = false;
		}

		private void OnPointerUp(PointerEventData eventdata){
			if (Container.instance.nowDragging && !didPut) {
				Container.instance.nowDragging = false;
				// didPut makes each target count toward DoDeco at most once.
				didPut = true;
				imageName = "apple_piece{0:D2}".Sprintf(data.index);
				alpha = 1f;

				Container.instance.DoDeco();

				ResourceLoader.instance.PlaySE ("Pavilion01/Decoration/SE_whipcream_topping", true, 0, -1);
			}
		}
	}

}
