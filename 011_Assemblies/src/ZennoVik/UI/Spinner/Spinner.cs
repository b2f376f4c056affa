/*
 * Spinning image of the spinner overlay. It rises 100 units while the label has text and returns
 * when the text is cleared. After Perform it rotates continuously.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Utilities;
using ZennoVik.Tweens;

using UniRx;

namespace ZennoVik.UI.Spinner
{
	//------------------------------------------------------------------------------------------------------------------------------
	public class Spinner : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		//--------------------------------------------------------------------------------------------------------------------------
		public Spinner() { }

		//--------------------------------------------------------------------------------------------------------------------------
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
				{
					// Applies the offset at once when text is already set, so the spinner starts
					// in its raised place.
					if (!string.IsNullOrEmpty(Container.instance.labelText.Value)) position = new Vector2(position.x, position.y + 100.0f);
					// Empty text gives 0 and non-empty gives 1, so MoveToY receives 0 or 100 with
					// a 0.5 second ease-out.
					Container.instance.labelText.Select(a => string.IsNullOrEmpty(a) ? 0 : 1).Subscribe(a => MoveToY(a * 100.0f, 0.5f, EaseType.easeOutSine));
					return true;
				}
			);
		}

		//--------------------------------------------------------------------------------------------------------------------------
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			// -360 degrees per second, looped and linear, gives one steady full turn each second.
			RotateByZ(-360.0f, 1.0f, EaseType.linear, LoopType.loop);
		}
	}
}
