/*
 * One of three rim strips, with an index of 1–3 set by Container after Instantiate; until then the
 * prepare delegate returns false. Each strip starts as dough_rim_00. Once the vertical drag totals
 * more than 100, it moves to y = 0, shows its own frame and snaps to its slot. It then asks
 * Container for the next rim.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using UnityEngine;
using UnityEngine.EventSystems;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion01.ApplePie01
{
	public class DoughRim : Image, IAssemblySprite
	{
		#region Exposed variables

		public int index = -1;

		#endregion

		#region Fields

		private float dragCount = 0f;

		#endregion

		#region Lifecycle

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() => {
				if (index == -1) {
					return false;
				}
				imageName = "dough_rim_00";
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			
			AddEventHandler(EventTriggerType.Drag, OnDrag);
		}

		private void OnDrag(PointerEventData eventData)
		{
			// -1 means this strip is already placed, so further drags are ignored.
			if (dragCount < 0f) {
				return;
			}
			dragCount += Mathf.Abs(eventData.delta.y);
			if (dragCount > 100f) {
				dragCount = -1f;
				sequence.InitOrLoad("DoMove").MoveToYWithWait(this, 0f, 1f).Add(() => {
					// For example, index 2 becomes "dough_rim_02" placed at (-280, -250).
					imageName = "dough_rim_{0:D2}".Sprintf(index);
					// Any index other than 1–3 keeps the y = 0 position reached by the move.
					switch (index) {
					case 1:
						position = new Vector2(0f, 100f);
						break;
					case 2:
						position = new Vector2(-280f, -250f);
						break;
					case 3:
						position = new Vector2(280f, -250f);
						break;
					}
					// For rim 3 this passes 4, which makes Container show the cooking sheet
					// instead of another rim.
					Container.instance.CreateRim(index + 1);
				}).Run();
			}
		}

		#endregion
	}
}
