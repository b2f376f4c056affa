/*
 * Cutting pose of the customer on the eat screen. Prepare picks its image from the customer's 01
 * sheet, and Perform attaches a sprite animation over the cut frames. Show and Hide change only
 * alpha, so the eat Container can swap poses without destroying them.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using Models.Pavilion02;
using System.Collections;

namespace Assemblies.Pavilion02.Eat
{
	public class CustomerCut : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		public CustomerCut()
		{
		}
		public override void
		Prepare()
		{
			base.Prepare();

			this.onPrepareDelegateList.Add(
				() =>
				{
					this.spriteSheetName = "Pavilion02/Eat/Customers/{0}01".Sprintf(Customer.instance.typeString);
					this.imageName = "{0}_cut_01".Sprintf(Customer.instance.typeLowerString);

					return true;
				}
			);
		}
		public override IEnumerator
		Perform()
		{
			yield return StartCoroutine(base.Perform());

			// The frame prefix matches the imageName set in prepare, which is frame "_cut_01" of
			// the same prefix.
			SpriteAnimation.AddComponentTo(this, "{0}_cut_".Sprintf(Customer.instance.typeLowerString), 2, true, true);
		}
		public void
		Show()
		{
			this.alpha = 1.0f;
		}
		public void
		Hide()
		{
			this.alpha = 0.0f;
		}
	}
}
