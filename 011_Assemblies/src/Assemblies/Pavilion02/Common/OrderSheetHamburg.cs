/*
 * Picture of the ordered hamburger on the order sheet. In prepare, the "{0}" format passes
 * Hamburg.instance.typeLowerString through unchanged, so the image name is exactly the model's
 * lower-case type string.
 */
using UnityEngine;
using UnityEngine.UI;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using Models.Pavilion02;
using System.Collections;

namespace Assemblies.Pavilion02.Common
{
	public class OrderSheetHamburg : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		public OrderSheetHamburg()
		{
		}
		public override void
		Prepare()
		{
			base.Prepare();

			this.onPrepareDelegateList.Add(
				() =>
				{
					this.imageName = "{0}".Sprintf(Hamburg.instance.typeLowerString);
					return true;
				}
			);
		}
		public override IEnumerator
		Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
