/*
 * A raw-image background element with no behaviour of its own. Its prepare step always reports
 * ready and Perform only runs the base Perform, so everything it does comes from the inherited
 * Image.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;

namespace Assemblies.Pavilion04.Extract
{
	public class Background : Image, IAssemblyRawImage
	{
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(delegate () {
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
