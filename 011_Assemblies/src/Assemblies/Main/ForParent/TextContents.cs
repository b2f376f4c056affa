/*
 * Static image spawned by Background's Init sequence; it adds only a prepare step returning true
 * and a Perform awaiting the base.
 */
using System.Collections;
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;
using UnityEngine;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Main.ForParent
{
	public class TextContents : Image, IAssemblySprite
	{
		public TextContents()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate
			{
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return base.StartCoroutine(base.Perform());
		}
	}
}
