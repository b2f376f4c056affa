/*
 * Places the burger's shadow from the burger chosen in the shared MakeBurger model. Prepare moves
 * it 100 down for the Special burger. MoveToCenter eases it to x 0 over 0.5 s, and AdjustPosition
 * either hides it or pins it at a fixed spot.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assemblies.Pavilion06.MakeBurger
{
	public class MakeBurgerShadow : global::ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		public override void Prepare()
		{
			base.Prepare();
			base.onPrepareDelegateList.Add(delegate
			{
				switch (Models.Pavilion06.MakeBurger.instance.selected)
				{
				case Models.Pavilion06.MakeBurger.Burger.Special:
					position += new Vector2(0f, -100f);
					break;
				default:
					break;
				}
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		public void MoveToCenter()
		{
			MoveToX(0f, 0.5f, EaseType.easeOutSine);
		}

		public void AdjustPosition()
		{
			// Box-packed burgers lose the shadow (alpha 0). Any other burger is set to (0, -130),
			// which replaces any earlier offset such as the Special shift.
			if (Models.Pavilion06.MakeBurger.PACKAGE_BOX_TYPE_BURGERS.Contains(Models.Pavilion06.MakeBurger.instance.selected))
			{
				alpha = 0f;
			}
			else
			{
				position = new Vector2(0f, -130f);
			}
		}
	}
}
