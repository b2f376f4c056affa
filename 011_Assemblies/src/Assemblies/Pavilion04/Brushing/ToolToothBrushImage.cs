/*
 * Holds the toothbrush picture, and its preparation step always reports true, so it adds no
 * condition of its own.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZennoVik.Tweens;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion04.Brushing
{
	public class ToolToothBrushImage : Image, IAssemblySprite
	{
		public ToolToothBrushImage()
		{
		}

		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(delegate()
			{
				return	true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
