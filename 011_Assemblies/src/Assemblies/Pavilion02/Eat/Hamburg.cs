/*
 * A hamburger sprite whose image name is the hamburg model's lowercase type. Unlike the customer
 * sprites, it sets no sheet name here. Show moves it to x 0 instead of changing alpha.
 */
using ZennoVik;

namespace Assemblies.Pavilion02.Eat
{
	public class Hamburg : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add (() => {
				imageName = "{0}".Sprintf (Models.Pavilion02.Hamburg.instance.typeLowerString);
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());
		}

		public void Show ()
		{
			MoveToX (0.0f, 1.0f);
		}
	}
}
