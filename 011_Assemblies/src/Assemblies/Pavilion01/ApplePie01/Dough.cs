/*
 * The dough the player folds. Once the base Perform ends, it waits until no voice is playing, such
 * as the container's opening guide, and then plays the fold guide. Horizontal drags add up, and
 * once they exceed 100 a three-frame fold animation runs at half-second steps, switching sprite
 * sheets partway. It then hands over to PrepareExpand. Later steps change its image, sheet and
 * scale through Container.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Assemblies.Pavilion01.Common;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using UnityEngine;
using UnityEngine.EventSystems;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion01.ApplePie01
{
	public class Dough : Image, IAssemblySprite
	{
		#region Fields

		private float dragCount = 0f;

		#endregion

		#region Lifecycle

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() => true);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			sequence.InitOrLoad("Init").WaitForResult(() => !ResourceLoader.instance.IsPlayingVoice()).PlayVoice("Pavilion01/applepie/VO_guide_dough_fold").Run();

			AddEventHandler(EventTriggerType.Drag, OnDrag);
		}

		private void OnDrag(PointerEventData eventData)
		{
			// -1 marks the fold as done, so it cannot start twice.
			if (dragCount < 0f) {
				return;
			}
			// Only horizontal movement counts, taken as an absolute value: 70 to the left plus 40
			// to the right gives 110, which triggers the fold.
			dragCount += Mathf.Abs(eventData.delta.x);
			if (dragCount > 100f) {
				dragCount = -1f;
				imageName = "dough_02";
				// The 200-unit lift is undone at the dough_04 frame, so the dough ends where it
				// started.
				position += new Vector2(0f, 200f);
				sequence.InitOrLoad("Fold").PlaySE("Pavilion01/Decoration/SE_plate_topping").Wait(0.5f).Add(() => {
					imageName = "dough_03";
					spriteSheetName = "Pavilion01/ApplePie/APDough_2";
				}).Wait(0.5f).Add(() => {
					imageName = "dough_04";
					position -= new Vector2(0f, 200f);
				}).Wait(0.5f).Add(() => {
					// After the last half-second wait, the stick step begins.
					Container.instance.PrepareExpand();
				}).Run();
			}
		}

		#endregion
	}
}
