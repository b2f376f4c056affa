/*
 * Backdrop image of the spinner overlay. Its prepare delegate binds colour and alpha to the
 * Container's reactive properties, so later changes restyle it live.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;

using UniRx;

namespace ZennoVik.UI.Spinner
{
	//------------------------------------------------------------------------------------------------------------------------------
	public class Background : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		//--------------------------------------------------------------------------------------------------------------------------
		public Background() { }

		//--------------------------------------------------------------------------------------------------------------------------
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
				{
					// ReactiveProperty pushes its current value on subscribe, so the defaults
					// (black at 0.75 alpha) apply immediately.
					Container.instance.backgroundColor.Subscribe(a => color = a);
					Container.instance.backgroundAlpha.Subscribe(a => alpha = a);
					return true;
				}
			);
		}

		//--------------------------------------------------------------------------------------------------------------------------
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
