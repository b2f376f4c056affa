/*
 * A cooking sheet the player drags into place. On appearing, it plays its guide voice and starts
 * listening for drags. Once the vertical drag totals more than 100, it slides to y = -150 over one
 * second. It then switches to cooking_sheet_02 and asks Container to create the stone.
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
	public class CookingSheet : Image, IAssemblySprite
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

			ResourceLoader.instance.PlayVoice("Pavilion01/applepie/VO_guide_put_cooking_sheet", true, loopCount: -1);
			AddEventHandler(EventTriggerType.Drag, OnDrag);
		}

		private void OnDrag(PointerEventData eventData)
		{
			// A negative dragCount marks the step as done, so later drags are ignored.
			if (dragCount < 0f) {
				return;
			}
			// The absolute value counts both up and down movement: 60 up plus 50 down gives 110,
			// which triggers the slide.
			dragCount += Mathf.Abs(eventData.delta.y);
			if (dragCount > 100f) {
				// The sentinel is set before the sequence starts, so drags during the slide cannot
				// start it twice.
				dragCount = -1f;
				sequence.InitOrLoad("DoMove").MoveToYWithWait(this, -150f, 1f).Add(() => {
					imageName = "cooking_sheet_02";
					Container.instance.PrepareStone();
				}).Run();
			}
		}

		#endregion
	}
}
