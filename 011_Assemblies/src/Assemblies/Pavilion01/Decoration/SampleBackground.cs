/*
 * A plain image assembly that adds only a prepare check which always passes and otherwise leaves
 * preparing and performing entirely to the Image base class.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion01.Decoration
{
	public class SampleBackground :  ZennoVik.Assemblies.Core.Image, IAssemblySprite {

		public SampleBackground () : base ()
		{
			
		}

		public override void Prepare()
		{
			base.Prepare ();
			onPrepareDelegateList.Add (() => {
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
