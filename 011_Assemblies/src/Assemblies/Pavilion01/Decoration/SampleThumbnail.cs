/*
 * A plain image assembly whose only addition is a prepare check that always passes; preparing and
 * performing are otherwise left to Image.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using System.Collections;

namespace Assemblies.Pavilion01.Decoration
{
	public class SampleThumbnail :  ZennoVik.Assemblies.Core.Image, IAssemblySprite {

		public SampleThumbnail () : base ()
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
