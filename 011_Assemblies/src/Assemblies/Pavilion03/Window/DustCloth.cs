/*
 * A sprite that jumps to any position given to Move and fades out on Hide. Its sprite sheet name
 * is built during preparation from the Container singleton's dirtTypeIndex, so an index of 3 gives
 * "Pavilion03/Window/Dirts03".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using ZennoVik.Tweens;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion03.Window
{
	public class DustCloth : Image, IAssemblySprite
	{
		public DustCloth()
		{
		}

		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(delegate()
			{
				spriteSheetName = "Pavilion03/Window/Dirts{0:D2}".Sprintf(Container.instance.dirtTypeIndex);
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		public void Move(Vector2 position)
		{
			this.position = position;
		}

		public void Hide()
		{
			// The fade takes 0.25 s with linear easing and does not loop.
			FadeOut(0.25f, EaseType.linear, LoopType.none);
		}
	}
}
