/*
 * Sprite image with no behaviour of its own: its preparation step only reports success, and
 * Perform only runs the base.
 */
using Models.Pavilion01;
using Models.Pavilion01.Enumerates;

namespace Assemblies.Pavilion01.Menu
{
	public class Overlay : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		public Overlay() : base()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
