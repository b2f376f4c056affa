/*
 * The mirror's sprite, created by ToolMirror in its Perform, which sets its image name and scale.
 * Its prepare step adds no condition and always reports ready.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;

namespace Assemblies.Pavilion04.DentalMirror
{
	public class ToolMirrorImage : Image, IAssemblySprite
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
