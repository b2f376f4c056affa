/*
 * Draws the window screen's background as a raw image. It adds no behaviour to the base Image, and
 * its prepare step reports ready at once.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Utilities.Sequence;
using System.Collections;

namespace Assemblies.Pavilion03.Window
{
	public class Background : Image,IAssemblyRawImage
	{
		public Background()
		{
		}

		#region implemented abstract members of Assembly

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(()=>{
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
		#endregion
	}
}
