using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion01.Shop
{
	public class Balloon : Image, IAssemblySprite
	{
		public override void Prepare()
		{
			base.Prepare();

			// The balloon has no setup of its own and is always ready once base preparation is
			// done.
			onPrepareDelegateList.Add(
				delegate ()
				{
					return true;
				}
			);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
