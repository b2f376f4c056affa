/*
 * Static frame sprite of the gauge; it adds no behaviour of its own, and its prepare step always
 * reports ready.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Utilities.Extensions;
using static ZennoVik.Utilities.Sequence;
namespace Assemblies.Pavilion04.Extract
{
	public class GaugeFrame : Image, IAssemblySprite
	{
		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				return true;
			});
		}
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
