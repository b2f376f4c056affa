/*
 * Back half of the pan, taking its sheet and image from the current Cake.instance.pan.
 * Oven.Container preloads that sheet, and Pan skips this part for Cake15.
 */
using Models.Pavilion01;

namespace Assemblies.Pavilion01.Oven
{
	public class PanBack : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{

		public PanBack() : base()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				spriteSheetName = Cake.instance.pan.spriteSheetName;
				imageName = Cake.instance.pan.imageNameBack;
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
