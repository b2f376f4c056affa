/*
 * Image assembly for the shaping-stage background; it adds only a prepare step that returns true,
 * plus the base Perform behaviour.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;

using ZennoVik;
using ZennoVik.Tweens;
using ZennoVik.Behaviours;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion02.Prepare
{
	public class ProcessShapeBackground : Image, IAssemblySprite
	{
		public override void Prepare ()
		{
			base.Prepare ();
			
			this.onPrepareDelegateList.Add(() => {
				return true;
			});
		}
		
		public override IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
