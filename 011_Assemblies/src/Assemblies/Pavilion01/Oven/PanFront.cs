/*
 * Front half of the pan, drawn from the same Cake.instance.pan sheet as PanBack but with the front
 * image; Pan creates it right after PanBack.
 */
using Models.Pavilion01;

namespace Assemblies.Pavilion01.Oven
{
	public class PanFront : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{

		public PanFront() : base()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				spriteSheetName = Cake.instance.pan.spriteSheetName;
				imageName = Cake.instance.pan.imageNameFront;
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
