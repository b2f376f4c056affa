/*
 * A sprite whose sprite sheet is chosen during preparation, the same way as the dust cloth's. It
 * takes the Container's dirtTypeIndex padded to two digits and adds no behaviour beyond the base
 * Image.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion03.Window
{
	public class Wipers : Image, IAssemblySprite
	{
		public Wipers()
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
	}
}
